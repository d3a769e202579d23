/*
 * Pairs a table or view name and its type label with its column list.
 */
using System.Collections.Generic;

namespace ZallaFen.DBConnection
{
    public class DbTable
    {
        public string TableName { get; set; }
        public string TableType { get; set; }  // "TABLE" or "VIEW"
        public List<DbColumn> Columns { get; set; }

        /// <summary>
        /// Columns starts as an empty list rather than null, though its public setter can replace
        /// it.
        /// </summary>
        public DbTable()
        {
            Columns = new List<DbColumn>();
        }
    }
}
