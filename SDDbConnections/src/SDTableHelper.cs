using System.Data;

namespace ZallaFen
{
    public static class SDTableHelper
    {
        /// <summary>The distinct values of one column, in a table with that column only (its DataType kept).</summary>
        public static DataTable SelectDistinct(DataTable source, string fieldName)
        {
            return new DataView(source).ToTable(true, fieldName);
        }
    }
}
