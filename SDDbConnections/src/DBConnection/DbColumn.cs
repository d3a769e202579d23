/*
 * Holds one column's name, type name, optional length, nullability and primary-key flag.
 */
namespace ZallaFen.DBConnection
{
    public class DbColumn
    {
        public string ColumnName { get; set; }
        public string DataType { get; set; }
        public int? Length { get; set; }
        public bool AllowNull { get; set; }
        public bool IsPrimaryKey { get; set; }
    }
}
