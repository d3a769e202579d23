using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace ZallaFen.DBConnection
{
    /// <summary>
    /// SchemaAnalyzer class is used to extract the database schema information.
    /// </summary>
    public class SchemaAnalyzer
    {
        private IDbConnection _connection;
        private bool _isSchemaAnalyzed;
        private bool _includeViews;
        private DataTable _schemaTable;
        private List<DbTable> _tables;

        // Event for completion notification
        public event EventHandler SchemaAnalyzed;

        /// <summary>
        /// Constructor of the SchemaAnalyzer class.
        /// </summary>
        /// <param name="connection"></param>
        public SchemaAnalyzer(IDbConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// Constructor of the SchemaAnalyzer class.
        /// </summary>
        /// <param name="connection">Connection instance to provide the active connection to Database</param>
        /// <param name="includeViews">Set this property to True if Views schema has to be extracted along with Database Table's Schema. Default is False.</param>
        public SchemaAnalyzer(IDbConnection connection, bool includeViews)
        {
            _connection = connection;
            _includeViews = includeViews;
        }

        /// <summary>
        /// Property to include or exclude the Database Views in the Schema extraction.
        /// </summary>
        public bool IncludeViews
        {
            get { return _includeViews; }
            set { _includeViews = value; }
        }

        /// <summary>
        /// Property returns flag as True, if the Database Schema is extracted.
        /// </summary>
        public bool IsSchemaAnalyzed => _isSchemaAnalyzed;

        /// <summary>
        /// Returns the DataTable object, which stores the Database Schema information.
        /// </summary>
        public DataTable SchemaTable => _schemaTable;

        /// <summary>
        /// Returns List of DbTable class, which stores Schema of all tables and Columns in the Database.
        /// </summary>
        public List<DbTable> SchemaList => _tables;

        /// <summary>
        /// Property returns the DataTable object with Structure to store the Database Schema information, this property can be used to set the base structure for the extraction.
        /// </summary>
        public DataTable SchemaBaseTable => new DataTable("DatabaseSchema")
        {
            Columns =
            {
                { "TableName", typeof(string) },
                { "ColumnName", typeof(string) },
                { "DataType", typeof(string) },
                { "Length", typeof(int) },
                { "IsPrimaryKey", typeof(bool) },
                { "IsNullAllowed", typeof(bool) },
                { "TypeName", typeof(string) }
            }
        };

        /// <summary>
        /// AnalyzeSchema method extracts the DataBase schema.
        /// </summary>
        public void AnalyzeSchema()
        {
            // Clears earlier results first, so if reading fails partway, IsSchemaAnalyzed stays
            // false and both result properties return null.
            _isSchemaAnalyzed = false;
            _tables = null;
            _schemaTable = null;
            // A closed connection is opened here and left open afterwards.
            if (_connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }

            // SchemaBaseTable builds a new DataTable on every read, so this run fills its own
            // copy.
            var schemaTable = SchemaBaseTable;
            var tables = new List<DbTable>();

            foreach (System.Data.DataRow pRow in SDDBConnection.GetAllTables(_connection).Rows)
            {
                var tableName = DataHandlerBase.CString(pRow["TABLE_NAME"]);
                // Rows without a table name are skipped and produce no entry in either result.
                if (string.IsNullOrEmpty(tableName))
                    continue;

                AnalyzeTableStructure(tableName, "TABLE", schemaTable, tables);
            }
            // Views are read after all tables, so in both results every table comes before any
            // view.
            if (_includeViews)
            {
                foreach (System.Data.DataRow pRow in SDDBConnection.GetAllViews(_connection).Rows)
                {
                    var tableName = DataHandlerBase.CString(pRow["TABLE_NAME"]);
                    if (string.IsNullOrEmpty(tableName))
                        continue;

                    AnalyzeTableStructure(tableName, "VIEW", schemaTable, tables);
                }
            }

            // The results are published only after every table and view has been read, so callers
            // never see a half-filled schema.
            _schemaTable = schemaTable;
            _tables = tables;
            _isSchemaAnalyzed = true;

            // Notify the caller that analysis is complete
            SchemaAnalyzed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Asynchronously analyzes the Database schema.
        /// </summary>
        public async Task AnalyzeSchemaAsync()
        {
            // Runs the synchronous analysis on the thread pool, so the caller's thread is not
            // blocked while the schema is read.
            await Task.Run(() => AnalyzeSchema());
        }

        /// <summary>
        /// Analyzes the structure of a table and populates the schema DataTable and the tables list.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="typeName"></param>
        /// <param name="schemaTable"></param>
        /// <param name="tables"></param>
        private void AnalyzeTableStructure(string tableName, string typeName, DataTable schemaTable, List<DbTable> tables)
        {
            // If one table fails, it is left out of both results and the remaining tables are
            // still read. Only the message is written to the console.
            try
            {
                var schemaInfo = SDDBConnection.GetSchema(_connection, tableName, false);
                bool hasPrimaryKey = schemaInfo.PrimaryKey.Length >= 0;

                var dbTable = new DbTable
                {
                    TableName = tableName,
                    TableType = typeName,
                    Columns = new List<DbColumn>()
                };

                foreach (DataColumn col in schemaInfo.Columns)
                {
                    // A column that auto-increments or is unique is reported as a primary key even
                    // if it is not in the table's PrimaryKey set.
                    bool isPrimary = col.AutoIncrement || col.Unique;
                    if (!isPrimary & hasPrimaryKey)
                    {
                        isPrimary = IsPrimaryKey(schemaInfo, col.ColumnName);
                    }

                    // The values must stay in the same order as the columns in SchemaBaseTable,
                    // because Rows.Add matches them by position. With no length limit, Length is
                    // stored as -1.
                    schemaTable.Rows.Add(tableName, col.ColumnName, col.DataType.Name, col.MaxLength, isPrimary, col.AllowDBNull, typeName);

                    dbTable.Columns.Add(new DbColumn
                    {
                        ColumnName = col.ColumnName,
                        DataType = col.DataType.Name,
                        Length = col.MaxLength,
                        AllowNull = col.AllowDBNull,
                        IsPrimaryKey = isPrimary
                    });
                }

                // The table is added only after all its columns are read, so a failure while
                // reading columns leaves no partial table in the list. Rows already added to
                // schemaTable stay there.
                tables.Add(dbTable);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Check if the Column is a Primary Key, for the given Table (tableName).
        /// </summary>
        /// <param name="schemaInfo">Schema Information for the given table.</param>
        /// <param name="columnName">Column Name to check whether Primary Key</param>
        /// <returns>Returns true, if the column is primary key.</returns>
        private bool IsPrimaryKey(DataTable schemaInfo, string columnName)
        {
            // Matching is by exact, case-sensitive column name.
            return schemaInfo.PrimaryKey.Any(col => col.ColumnName == columnName);
        }
    }
}
