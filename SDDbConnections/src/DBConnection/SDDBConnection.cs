using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using MySql.Data.MySqlClient;
using Npgsql;

namespace ZallaFen.DBConnection
{
    /// <summary>
    /// Creates, opens and describes the connections of the supported providers. Every member is
    /// static; the connection object itself carries the state.
    /// </summary>
    public class SDDBConnection
    {
        /// <summary>
        /// The values are stored as numbers in the MCP configuration, so they are fixed here. None
        /// (0) means "not set".
        /// </summary>
        public enum DBConnectionType
        {
            None = 0,
            Oledb = 1,
            Odbc = 2,
            SqlClient = 3,
            MySql = 4,
            Sqlite = 5,
            Npgsql = 6
        }

        #region Connection

        /// <summary>
        /// Creates the provider connection for the type without opening it. None gives null.
        /// OLE DB is Windows-only: under Mono the OleDbConnection constructor fails and its
        /// finalizer then ends the process, so it is not constructed there.
        /// </summary>
        public static IDbConnection GetConnection(string connectionString, DBConnectionType type)
        {
            switch (type)
            {
                case DBConnectionType.Oledb:
                    if (Type.GetType("Mono.Runtime") != null)
                        throw new PlatformNotSupportedException("OLE DB is only available on Windows.");
                    return new OleDbConnection(connectionString);
                case DBConnectionType.Odbc:
                    return new OdbcConnection(connectionString);
                case DBConnectionType.SqlClient:
                    return new SqlConnection(connectionString);
                case DBConnectionType.MySql:
                    return new MySqlConnection(connectionString);
                case DBConnectionType.Sqlite:
                    return new SqliteConnection(connectionString);
                case DBConnectionType.Npgsql:
                    return new NpgsqlConnection(connectionString);
                default:
                    return null;
            }
        }

        /// <summary>Opens a closed connection and reopens a broken one; an open connection stays as it is.</summary>
        public static void EnsureOpen(IDbConnection con)
        {
            if (con.State == ConnectionState.Broken)
                con.Close();
            if (con.State == ConnectionState.Closed)
                con.Open();
        }

        public static DBConnectionType GetConnectionType(IDbConnection con)
        {
            switch (con)
            {
                case OleDbConnection _: return DBConnectionType.Oledb;
                case OdbcConnection _: return DBConnectionType.Odbc;
                case SqlConnection _: return DBConnectionType.SqlClient;
                case MySqlConnection _: return DBConnectionType.MySql;
                case SqliteConnection _: return DBConnectionType.Sqlite;
                case NpgsqlConnection _: return DBConnectionType.Npgsql;
                default: return DBConnectionType.None;
            }
        }

        /// <summary>
        /// The database product behind a connection: from the provider, and for OLE DB and ODBC
        /// from the Provider or Driver named in the string. Null gives 0 (no database).
        /// </summary>
        public static DataHandlerExtensions.SupportedDatabases GetDatabaseFromConnection(IDbConnection con)
        {
            switch (GetConnectionType(con))
            {
                case DBConnectionType.MySql:
                    return DataHandlerExtensions.SupportedDatabases.MySQL;
                case DBConnectionType.Sqlite:
                    return DataHandlerExtensions.SupportedDatabases.SQLite;
                case DBConnectionType.Npgsql:
                    return DataHandlerExtensions.SupportedDatabases.PostgreSQL;
                case DBConnectionType.SqlClient:
                    return GetServerName(con).ToLower().EndsWith(".database.windows.net")
                        ? DataHandlerExtensions.SupportedDatabases.SQLAzure
                        : DataHandlerExtensions.SupportedDatabases.MSSQL;
                case DBConnectionType.Oledb:
                case DBConnectionType.Odbc:
                    string sDriver = (GetValue(con, "Provider") + GetValue(con, "Driver")).ToUpper();
                    if (sDriver.Contains("ACE") || sDriver.Contains("JET") || sDriver.Contains("ACCESS")) return DataHandlerExtensions.SupportedDatabases.Access;
                    if (sDriver.Contains("DB2")) return DataHandlerExtensions.SupportedDatabases.DB2;
                    if (sDriver.Contains("ORA")) return DataHandlerExtensions.SupportedDatabases.Oracle;
                    if (sDriver.Contains("MYSQL")) return DataHandlerExtensions.SupportedDatabases.MySQL;
                    if (sDriver.Contains("POSTGRES")) return DataHandlerExtensions.SupportedDatabases.PostgreSQL;
                    if (sDriver.Contains("SQLITE")) return DataHandlerExtensions.SupportedDatabases.SQLite;
                    return DataHandlerExtensions.SupportedDatabases.MSSQL;
                default:
                    return 0;
            }
        }

        #endregion

        #region Connection string

        /// <summary>
        /// Builds the connection string for a provider. sPathOrDatabase is the file for Access and
        /// SQLite and the database name for server databases. Empty values are left out. For OLE DB
        /// the string ends with the token #Persist Security Info#, which the caller replaces. A
        /// server database without a user name uses the Windows login (SQL Server) where the
        /// provider knows one. A SQLite file must exist: a missing file is not created.
        /// </summary>
        public static string GetConnectionString(DBConnectionType type, DataHandlerExtensions.SupportedDatabases database,
            string sPathOrDatabase, string sServer, string sUser, string sPassword, string sPort, string sProviderOrDriver)
        {
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder(type == DBConnectionType.Odbc);
            switch (type)
            {
                case DBConnectionType.Oledb:
                    Add(csb, "Provider", sProviderOrDriver);
                    Add(csb, "Data Source", sPathOrDatabase);
                    Add(csb, "User ID", sUser);
                    Add(csb, database == DataHandlerExtensions.SupportedDatabases.Access ? "Jet OLEDB:Database Password" : "Password", sPassword);
                    return csb.ConnectionString + ";Persist Security Info=#Persist Security Info#";
                case DBConnectionType.Odbc:
                    if (database == DataHandlerExtensions.SupportedDatabases.DB2)
                    {
                        Add(csb, "Driver", string.IsNullOrEmpty(sProviderOrDriver) ? "{IBM DB2 ODBC DRIVER}" : sProviderOrDriver);
                        Add(csb, "Hostname", sServer);
                        Add(csb, "Port", sPort);
                        Add(csb, "Protocol", "TCPIP");
                    }
                    else
                    {
                        Add(csb, "Driver", string.IsNullOrEmpty(sProviderOrDriver) ? "{SQL Server}" : sProviderOrDriver);
                        Add(csb, "Server", string.IsNullOrEmpty(sPort) ? sServer : sServer + "," + sPort);
                    }
                    Add(csb, "Database", sPathOrDatabase);
                    if (string.IsNullOrEmpty(sUser) && database != DataHandlerExtensions.SupportedDatabases.DB2)
                        Add(csb, "Trusted_Connection", "yes");
                    Add(csb, "Uid", sUser);
                    Add(csb, "Pwd", sPassword);
                    break;
                case DBConnectionType.SqlClient:
                    Add(csb, "Data Source", string.IsNullOrEmpty(sPort) ? sServer : sServer + "," + sPort);
                    Add(csb, "Initial Catalog", sPathOrDatabase);
                    if (string.IsNullOrEmpty(sUser))
                        Add(csb, "Integrated Security", "True");
                    Add(csb, "User ID", sUser);
                    Add(csb, "Password", sPassword);
                    break;
                case DBConnectionType.MySql:
                    Add(csb, "Server", sServer);
                    Add(csb, "Port", sPort);
                    Add(csb, "Database", sPathOrDatabase);
                    Add(csb, "Uid", sUser);
                    Add(csb, "Pwd", sPassword);
                    break;
                case DBConnectionType.Sqlite:
                    Add(csb, "Data Source", sPathOrDatabase);
                    Add(csb, "Mode", "ReadWrite");
                    Add(csb, "Password", sPassword);
                    break;
                case DBConnectionType.Npgsql:
                    Add(csb, "Host", sServer);
                    Add(csb, "Port", sPort);
                    Add(csb, "Database", sPathOrDatabase);
                    Add(csb, "Username", sUser);
                    Add(csb, "Password", sPassword);
                    break;
            }
            return csb.ConnectionString;
        }

        /// <summary>The server of a server database; empty for file databases. A ",port" suffix is cut off.</summary>
        public static string GetServerName(IDbConnection con)
        {
            DBConnectionType type = GetConnectionType(con);
            if (type == DBConnectionType.Oledb || type == DBConnectionType.Sqlite) return "";
            return GetValue(con, "Server", "Host", "Hostname", "Data Source", "Address").Split(',')[0];
        }

        public static string GetDatabase(IDbConnection con)
        {
            return GetValue(con, "Database", "Initial Catalog");
        }

        public static string GetUserName(IDbConnection con)
        {
            return GetValue(con, "User ID", "Uid", "Username", "User Name", "User");
        }

        public static string GetUserPassword(IDbConnection con)
        {
            return GetValue(con, "Password", "Pwd", "Jet OLEDB:Database Password");
        }

        /// <summary>The file of a file database (Access, SQLite); empty for server databases.</summary>
        public static string GetPath(IDbConnection con)
        {
            DBConnectionType type = GetConnectionType(con);
            if (type == DBConnectionType.Oledb || type == DBConnectionType.Sqlite) return GetValue(con, "Data Source", "Filename");
            return GetValue(con, "Dbq");
        }

        /// <summary>The Port value, or the number after the comma of a "server,port" value.</summary>
        public static string GetPort(IDbConnection con)
        {
            string sPort = GetValue(con, "Port");
            if (string.IsNullOrEmpty(sPort) && GetConnectionType(con) != DBConnectionType.Sqlite)
            {
                string[] parts = GetValue(con, "Server", "Data Source").Split(',');
                if (parts.Length > 1) sPort = parts[1].Trim();
            }
            return sPort;
        }

        public static bool IsTrustedConnection(IDbConnection con)
        {
            string sValue = GetValue(con, "Integrated Security", "Trusted_Connection").ToLower();
            return sValue == "sspi" || sValue == "true" || sValue == "yes";
        }

        private static void Add(DbConnectionStringBuilder csb, string sKey, string sValue)
        {
            if (!string.IsNullOrEmpty(sValue)) csb[sKey] = sValue;
        }

        /// <summary>The first of the keys found in the connection's string, or "" (also for null).</summary>
        private static string GetValue(IDbConnection con, params string[] keys)
        {
            if (con == null) return "";
            DbConnectionStringBuilder csb = new DbConnectionStringBuilder(con is OdbcConnection);
            csb.ConnectionString = con.ConnectionString;
            foreach (string sKey in keys)
            {
                if (csb.TryGetValue(sKey, out object oValue)) return DataHandlerBase.CString(oValue);
            }
            return "";
        }

        #endregion

        #region Adapter and schema

        public static IDataAdapter GetAdapter(IDbConnection con, string sql)
        {
            return GetAdapter(con, null, sql);
        }

        /// <summary>A data adapter whose select command runs sql on con (in tx, which may be null).</summary>
        public static IDataAdapter GetAdapter(IDbConnection con, IDbTransaction tx, string sql)
        {
            IDbCommand cmd = con.CreateCommand();
            cmd.Transaction = tx;
            cmd.CommandText = sql;
            return GetAdapter(cmd);
        }

        /// <summary>
        /// An empty DataTable named after the table, with one column per table column and the key
        /// information (PrimaryKey, Unique, AutoIncrement, AllowDBNull, MaxLength). It is built anew
        /// on every call, so callers may add rows to it. The flag is taken as the callers pass it;
        /// the key information is always read.
        /// </summary>
        public static DataTable GetSchema(IDbConnection con, string tableName, IDbTransaction tx, bool bFlag)
        {
            EnsureOpen(con);
            DataTable dt = new DataTable(tableName);
            DbDataAdapter da = (DbDataAdapter)GetAdapter(con, tx, "SELECT * FROM " + QuoteName(con, tableName) + " WHERE 1=0");
            da.FillSchema(dt, SchemaType.Source);
            if (con is SqliteConnection) SetSqliteKeyAndTypes(dt, da.SelectCommand);
            return dt;
        }

        /// <summary>
        /// Microsoft.Data.Sqlite reports a key column without NOT NULL as nullable, so FillSchema sets no
        /// PrimaryKey, and it types each column by the values stored in it. Both are taken from its schema
        /// table instead: the key from IsKey, the type from the declared type (DataTypeName), as the other
        /// engines report them. A type not named here (BLOB, or none declared) is left as it is.
        /// </summary>
        private static void SetSqliteKeyAndTypes(DataTable dt, IDbCommand cmd)
        {
            DataTable dtInfo;
            using (IDataReader dr = cmd.ExecuteReader(CommandBehavior.KeyInfo | CommandBehavior.SchemaOnly))
            {
                dtInfo = dr.GetSchemaTable();
            }
            foreach (DataRow row in dtInfo.Rows)
            {
                DataColumn col = dt.Columns[DataHandlerBase.CString(row["ColumnName"])];
                string sType = DataHandlerBase.CString(row["DataTypeName"]).ToUpperInvariant();
                if (Regex.IsMatch(sType, "^(DATE|TIMESTAMP)")) col.DataType = typeof(DateTime);
                else if (sType.StartsWith("BOOL")) col.DataType = typeof(bool);
                else if (sType.Contains("INT")) col.DataType = typeof(long);
                else if (Regex.IsMatch(sType, "CHAR|CLOB|TEXT")) col.DataType = typeof(string);
                else if (Regex.IsMatch(sType, "REAL|FLOA|DOUB")) col.DataType = typeof(double);
                else if (Regex.IsMatch(sType, "DEC|NUM|MONEY")) col.DataType = typeof(decimal);
            }
            dt.PrimaryKey = Array.ConvertAll(dtInfo.Select("IsKey = true"), row => dt.Columns[DataHandlerBase.CString(row["ColumnName"])]);
        }

        public static DataTable GetSchema(IDbConnection con, string tableName, bool bFlag)
        {
            return GetSchema(con, tableName, null, bFlag);
        }

        /// <summary>The base tables of the current database or schema, one row each, in the column TABLE_NAME.</summary>
        public static DataTable GetAllTables(IDbConnection con)
        {
            return GetTableList(con, false);
        }

        /// <summary>The views of the current database or schema, one row each, in the column TABLE_NAME.</summary>
        public static DataTable GetAllViews(IDbConnection con)
        {
            return GetTableList(con, true);
        }

        private static DataTable GetTableList(IDbConnection con, bool bViews)
        {
            EnsureOpen(con);
            DBConnectionType type = GetConnectionType(con);
            if (type == DBConnectionType.Oledb || type == DBConnectionType.Odbc)
            {
                // The provider's own catalog. Tables also lists system tables (TABLE_TYPE), which are left out.
                DataTable dtSchema = ((DbConnection)con).GetSchema(bViews ? "Views" : "Tables");
                if (!bViews)
                {
                    foreach (DataRow row in dtSchema.Select())
                    {
                        if (DataHandlerBase.CString(row["TABLE_TYPE"]) != "TABLE") row.Delete();
                    }
                    dtSchema.AcceptChanges();
                }
                return dtSchema;
            }

            IDbCommand cmd = con.CreateCommand();
            switch (type)
            {
                case DBConnectionType.Sqlite:
                    cmd.CommandText = "SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = @type AND name NOT LIKE 'sqlite_%' ORDER BY name";
                    AddParameter(cmd, "@type", bViews ? "view" : "table");
                    break;
                case DBConnectionType.MySql:
                    cmd.CommandText = "SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = @type ORDER BY TABLE_NAME";
                    AddParameter(cmd, "@type", bViews ? "VIEW" : "BASE TABLE");
                    break;
                case DBConnectionType.Npgsql:
                    cmd.CommandText = "SELECT table_name AS \"TABLE_NAME\" FROM information_schema.tables WHERE table_schema = ANY (current_schemas(false)) AND table_type = @type ORDER BY table_name";
                    AddParameter(cmd, "@type", bViews ? "VIEW" : "BASE TABLE");
                    break;
                default:
                    cmd.CommandText = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = SCHEMA_NAME() AND TABLE_TYPE = @type ORDER BY TABLE_NAME";
                    AddParameter(cmd, "@type", bViews ? "VIEW" : "BASE TABLE");
                    break;
            }
            DataSet ds = new DataSet();
            GetAdapter(cmd).Fill(ds);
            return ds.Tables[0];
        }

        private static void AddParameter(IDbCommand cmd, string sName, object oValue)
        {
            IDbDataParameter par = cmd.CreateParameter();
            par.ParameterName = sName;
            par.Value = oValue;
            cmd.Parameters.Add(par);
        }

        /// <summary>A plain name stays as it is (so unquoted names keep the database's case rules); any other is quoted.</summary>
        private static string QuoteName(IDbConnection con, string sName)
        {
            if (Regex.IsMatch(sName, "^[A-Za-z_][A-Za-z0-9_]*$")) return sName;
            switch (GetDatabaseFromConnection(con))
            {
                case DataHandlerExtensions.SupportedDatabases.MySQL:
                    return "`" + sName.Replace("`", "``") + "`";
                case DataHandlerExtensions.SupportedDatabases.Access:
                    return "[" + sName + "]";
                default:
                    return "\"" + sName.Replace("\"", "\"\"") + "\"";
            }
        }

        /// <summary>One adapter for every provider: Fill and FillSchema only need the select command.</summary>
        private static IDataAdapter GetAdapter(IDbCommand cmd)
        {
            IDbDataAdapter da = new CommandDataAdapter();
            da.SelectCommand = cmd;
            return da;
        }

        private sealed class CommandDataAdapter : DbDataAdapter
        {
        }

        #endregion
    }
}
