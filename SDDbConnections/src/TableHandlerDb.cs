/*
 * Reads and writes one database table for the TableHandler base class over an ADO.NET connection,
 * switching its SQL text between the Access, SQL Server/Azure, MySQL, PostgreSQL and SQLite
 * dialects. Init passes the table schema to the field array; Locate and its Move, Find and Read
 * wrappers fetch a single row by primary key into that array, and Update and Delete write it back
 * with statements built by the base class. Count, MaxId, NextFreeId, Exists, Delete, Locate and
 * Update execute on one shared command from the Command property, which attaches the current
 * transaction on each access and is reset by CommandClear in a finally block. NextIdAuto and
 * MaxNumericId use their own short-lived command instead, and trigger metadata is queried on first
 * use and cached.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using MySql.Data.MySqlClient;
using Npgsql;

namespace ZallaFen
{
    /// <summary>
    /// Table handler bound to one connection and an optional transaction; the database kind
    /// detected in the constructor picks the SQL dialect used by Triggers, MaxNumericId, Locate,
    /// SqlEscape and CommandClear.
    /// </summary>
    public class TableHandlerDb : TableHandler
	{
       #region Vars

        /// <summary>
        /// Connection every query runs on; Command and Connection call EnsureOpen on it before
        /// handing it out.
        /// </summary>
        protected IDbConnection _conDb;

        /// <summary>
        /// Transaction attached to the shared command on each Command access, to the private
        /// commands of NextIdAuto and MaxNumericId, and to the schema and adapter calls; null runs
        /// statements without a transaction.
        /// </summary>
        protected IDbTransaction mTransaction;

        /// <summary>
        /// Shared command created lazily by Command; CommandClear either blanks it for reuse
        /// (MySQL, PostgreSQL) or cancels and drops it so the next access creates a new one.
        /// </summary>
        protected IDbCommand mCmd;

        /// <summary>
        /// Trigger list cached by Triggers after its first successful query; it stays null for
        /// database kinds without a trigger query.
        /// </summary>
        private DataTable mdtTriggers;

        /// <summary>
        /// Backing value of CurrentUserID, starting empty.
        /// </summary>
        protected String msUserId = "";

        protected String msMenuId = "";

        /// <summary>
        /// Connection kind detected from the connection in the constructor; ConnectionType can
        /// overwrite it.
        /// </summary>
        protected DBConnection.SDDBConnection.DBConnectionType mType;

        #endregion

        #region Constructors

        /// <summary>
        /// Derives the connection kind and the database dialect from the connection; with no
        /// transaction given, commands run with a null transaction.
        /// </summary>
        public TableHandlerDb(IDbConnection conDb)
        {
            _conDb = conDb;
            mType = DBConnection.SDDBConnection.GetConnectionType(conDb);
            mDatabaseType = DBConnection.SDDBConnection.GetDatabaseFromConnection(conDb);
        }

        /// <summary>
        /// Same as the single-argument constructor, but the stored transaction is passed on by
        /// Command, GetSchema and the adapters, so statements from this handler join it.
        /// </summary>
        public TableHandlerDb(IDbConnection conDb, IDbTransaction transaction)
        {
            _conDb = conDb;
            mTransaction = transaction;
            mType = DBConnection.SDDBConnection.GetConnectionType(conDb);
            mDatabaseType = DBConnection.SDDBConnection.GetDatabaseFromConnection(conDb);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the shared command after EnsureOpen. Transaction and connection are set again on
        /// each access, so a Transaction change between calls reaches the next statement; callers
        /// set CommandText and then execute on the same object.
        /// </summary>
        protected IDbCommand Command
        {
            get
            {
                // check for open connection
                DBConnection.SDDBConnection.EnsureOpen(_conDb);
                
                // Created on first use, or again after CommandClear dropped it on databases other
                // than MySQL and PostgreSQL.
                if (mCmd == null)
                {
                    mCmd = _conDb.CreateCommand();
                }
                mCmd.Transaction = mTransaction;
                mCmd.Connection = _conDb;
              
                return mCmd;
            }
        }

        public IDbConnection Connection
        {
            get
            {
                // check for open connection
                DBConnection.SDDBConnection.EnsureOpen(_conDb);
               
                if (_conDb.State == ConnectionState.Closed)
                {
                    // The user is asked whether to reconnect only if EnsureOpen left the
                    // connection closed; any answer other than Yes returns it still closed.
                    if (_clsExHandler.DlgQuestion(ExHandler.enuMsgNoPs.QstReconnectDatabase, "", "", false) == DialogResult.Yes)
                    {
                        _conDb.Open();
                    }
                }
                return _conDb;
            }
        }

        /// <summary>Holt bzw. setzt das assoziierte DataRow vom akt. Datensatz. </summary>
        public virtual DataRow dataRow
        {
            get
            {
                // Ohne folgende Zeile wird ein Error gemeldet, wenn eine Datentabelle aus den DatenProvider 1 mit einem SQL Kommando aus der Service DLL (Provider 2) abgefragt wird.
                DataTable dataSchema = DataSchema;
                // The schema table is fetched anew on each access, and the new row is filled
                // column by column from the current field values through FieldValGet.
                DataRow dataRow = dataSchema.NewRow();

                foreach (DataColumn dcColumn in dataSchema.Columns)
                {
                    dataRow[dcColumn] = FieldValGet(dcColumn.ColumnName);
                }

                // Rows[0] is the row just added when the schema table arrives without rows; adding
                // it turns the detached row into a member of that table.
                dataSchema.Rows.Add(dataRow);
                return dataSchema.Rows[0];
            }
			// Copies values by column name from the given row's table through FieldValSet,
			// skipping columns this table lacks, so a row from a wider query can be assigned.
			set
            {
                foreach (DataColumn dcColumn in value.Table.Columns)
                {
                    if (FieldExists(dcColumn.ColumnName)) FieldValSet(dcColumn.ColumnName, value[dcColumn.ColumnName]);
                }
            }
        }

        public DataTable DataSchema
        {
            get
            {
                try
                {
                    // Schema of Tablename read through the current transaction; on error it is
                    // shown and null is returned.
                    return DBConnection.SDDBConnection.GetSchema(_conDb, Tablename, Transaction, true);
                }
                catch (Exception xUnhandled)
                {
                    _clsExHandler.HandleException(xUnhandled, ExHandler.enuExHandling.ExShow);
                    return null;
                }
            }
        }

        public DataTable Triggers
        {
            get
            {
                try
                {
                    // Queried once per handler; later calls return the cached table, so triggers
                    // created afterwards are not seen.
                    if (mdtTriggers == null)
                    {
                        string sSQL = "";
                        switch (mDatabaseType)
                        {
                            // SQL Server and Azure: OBJECTPROPERTY gives the insert, update and
                            // delete flags of each trigger directly.
                            case DataHandlerExtensions.SupportedDatabases.MSSQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                                sSQL = "SELECT sysobjects.name AS trigger_name, OBJECT_NAME(parent_obj) AS table_name, " +
                                      "OBJECTPROPERTY( id, 'ExecIsInsertTrigger') AS isinsert, " +
                                      "OBJECTPROPERTY( id, 'ExecIsUpdateTrigger') AS isupdate, " +
                                      "OBJECTPROPERTY( id, 'ExecIsDeleteTrigger') AS isdelete " +
                                      "FROM sysobjects INNER JOIN sys.tables t ON sysobjects.parent_obj = t.object_id INNER JOIN sys.schemas s ON t.schema_id = s.schema_id " +
                                      "WHERE sysobjects.type = 'TR' AND OBJECT_NAME(parent_obj)='" + SqlEscape(Tablename) + "'";
                                break;
                            // MySQL lists one row per trigger with a single EVENT_MANIPULATION, so
                            // exactly one of the three flags is 1 in each row.
                            case DataHandlerExtensions.SupportedDatabases.MySQL:
                                sSQL = "select TRIGGER_NAME AS trigger_name, EVENT_OBJECT_TABLE AS table_name, " +
                                      "CASE WHEN EVENT_MANIPULATION = 'INSERT' Then 1 else 0 end as isinsert, " +
                                      "CASE WHEN EVENT_MANIPULATION = 'UPDATE' Then 1 else 0 end as isupdate, " +
                                      "CASE WHEN EVENT_MANIPULATION = 'DELETE' Then 1 else 0 end as isdelete " +
                                      "from information_schema.triggers Where EVENT_OBJECT_TABLE='" + SqlEscape(Tablename) + "'";
                                break;
                            // PostgreSQL packs the trigger events into the tgtype bit mask; each
                            // CASE tests one bit, and NOT tgisinternal leaves out internal
                            // triggers.
                            case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                                sSQL = "SELECT tgname AS trigger_name, relname AS table_name, " +
                                      "CASE WHEN tgtype & 4 <> 0 Then 1 else 0 end as isinsert, " +
                                      "CASE WHEN tgtype & 16 <> 0 Then 1 else 0 end as isupdate, " +
                                      "CASE WHEN tgtype & 8 <> 0 Then 1 else 0 end as isdelete " +
                                      "FROM pg_trigger INNER JOIN pg_class ON tgrelid = pg_class.oid WHERE NOT tgisinternal AND relname='" + SqlEscape(Tablename) + "'";
                                break;
                            // SQLite has no event column, so the stored trigger text is matched
                            // for BEFORE or AFTER followed by the event, each phrase with a space
                            // before and after it.
                            case DataHandlerExtensions.SupportedDatabases.SQLite:
                                sSQL = "SELECT name AS trigger_name, tbl_name AS table_name, " +
                                      "CASE WHEN sql LIKE '% AFTER INSERT %' OR sql LIKE '% BEFORE INSERT %' THEN 1 ELSE 0 END AS isinsert, " +
                                      "CASE WHEN sql LIKE '% AFTER UPDATE %' OR sql LIKE '% BEFORE UPDATE %' THEN 1 ELSE 0 END AS isupdate, " +
                                      "CASE WHEN sql LIKE '% AFTER DELETE %' OR sql LIKE '% BEFORE DELETE %' THEN 1 ELSE 0 END AS isdelete " +
                                      "FROM sqlite_master WHERE type='trigger' AND tbl_name='" + SqlEscape(Tablename) + "'";
                                break;
                            // Access and other kinds get no query; mdtTriggers stays null and the
                            // Has*Trigger properties report false.
                            default:
                                sSQL = "";
                                break;
                        }
                        if (!String.IsNullOrEmpty(sSQL))
                        {
                            DataSet xWrkDs = new DataSet();
                            IDataAdapter da = DBConnection.SDDBConnection.GetAdapter(_conDb, Transaction, sSQL);
                            da.Fill(xWrkDs);
                            // The first result table is copied so it survives disposing the
                            // DataSet.
                            mdtTriggers = xWrkDs.Tables[0].Copy();
                            xWrkDs.Dispose();
                        }
                    }
                    // Null when the dialect has no trigger query or an earlier step failed.
                    return mdtTriggers;
                }
                catch (Exception xUnhandled)
                {
                    _clsExHandler.HandleException(xUnhandled, ExHandler.enuExHandling.ExShow);
                    return null;
                }
            }
        }

        /// <summary>
        /// True when at least one trigger row has isinsert set; a null trigger table or a read
        /// error gives false.
        /// </summary>
        public bool HasInsertTrigger
        {
            get
            {
                return GetValueFromTriggerTable("isinsert");
            }
        }

        /// <summary>
        /// True when at least one trigger row has isupdate set.
        /// </summary>
        public bool HasUpdateTrigger
        {
            get
            {
                return GetValueFromTriggerTable("isupdate");
            }
        }

        /// <summary>
        /// True when at least one trigger row has isdelete set.
        /// </summary>
        public bool HasDeleteTrigger
        {
            get
            {
                return GetValueFromTriggerTable("isdelete");
            }
        }

        /// <summary>
        /// Highest primary-key value read through the shared command and converted with CInt;
        /// errors are passed on with ExThrow and the command is reset in finally.
        /// </summary>
        public int MaxId
        {
            get
            {
                try
                {
                    String sSQL = "SELECT MAX(" + PrimaryKeyName + ") FROM " + Tablename;
                    Command.CommandText = sSQL;
                    return DataHandlerBase.CInt(Command.ExecuteScalar());
                }
                catch (Exception xUnhandled)
                {
                    _clsExHandler.HandleException(xUnhandled, ExHandler.enuExHandling.ExThrow);   // Hier nicht handeln, wird im Aufruf behandelt
                    return 0;
                }
                finally
                {
                    CommandClear();
                }
            }
        }

        /// <summary>
        /// Next key above the current maximum, computed on a private command so the shared command
        /// and its text stay untouched; e.g. a maximum of 41 gives 42 and a result of 0 gives 1.
        /// </summary>
        public int NextIdAuto
        {
            get
            {
                IDbCommand cmdMax = null;
                try
                {
                    String sSQL = "SELECT MAX(" + PrimaryKeyName + ") FROM " + Tablename;
                    cmdMax = _conDb.CreateCommand();
                    cmdMax.Transaction = mTransaction;
                    cmdMax.CommandText = sSQL;
                    int nResult = DataHandlerBase.CInt(cmdMax.ExecuteScalar());
                    if (nResult == 0)
                    {
                        return 1;
                    }
                    else
                    {
                        return nResult + 1;
                    }
                }
                catch (Exception xUnhandled)
                {
                    _clsExHandler.HandleException(xUnhandled, ExHandler.enuExHandling.ExThrow);   // Hier nicht handeln, wird im Aufruf behandelt
                    return -1;
                }
                finally
                {
                    // The private command is cancelled and disposed whether the query succeeded or
                    // failed.
                    if (cmdMax != null) cmdMax.Cancel();
                    if (cmdMax != null) cmdMax.Dispose();
                }
            }
        }

        public IDbTransaction Transaction
        {
            get
            {
                return (mTransaction);
            }
            // Affects the next Command access and the schema and adapter calls, not a command
            // object already handed out.
            set
            {
                mTransaction = value;
            }
        }

        public DBConnection.SDDBConnection.DBConnectionType ConnectionType
        {
            get
            {
                return (mType);
            }
            set
            {
                mType = value;
            }
        }

        /// <summary>
        /// One above the largest key below maxId: with keys 1 to 10 and 150, NextFreeId(100) reads
        /// MAX 10 and returns 11. maxId is turned into a literal for the key's type through
        /// CSqlVal; errors are shown and 0 is returned.
        /// </summary>
        public int NextFreeId(int maxId)
        {
             try
            {
                String sSQL = "SELECT MAX(" + PrimaryKeyName + ") FROM " + Tablename + " WHERE " + PrimaryKeyName + " < " + DataHandlerExtensions.CSqlVal(maxId, _arrFields[PrimaryKeyIndex].TypeCode, mDatabaseType);
                Command.CommandText = sSQL;
                return DataHandlerBase.CInt(Command.ExecuteScalar()) + 1;
            }
            catch (Exception xUnhandled)
            {
                _clsExHandler.HandleException(xUnhandled, ExHandler.enuExHandling.ExShow);   // Hier nicht werfen
                return 0;
            }
             finally
             {
                CommandClear();
             }
        }

        /// <summary>
        /// Primary-key field names in field-array order, joined with '|' and split again; with no
        /// key fields the result is one empty string, not an empty array.
        /// </summary>
        public string[] PrimaryKeyNames
        {
            get
            {
                string sResult = "";

                for (int i=0;i<_arrFields.Length;i++)
                {
                    if (_arrFields[i].PrimaryKey)
                    {
                        if (!string.IsNullOrEmpty(sResult))
                        {
                            sResult += "|";
                        }
                        sResult += DataHandlerBase.CString(_arrFields[i].Fieldname);
                    }
                }
                return sResult.Split('|');
            }
        }

        /// <summary>
        /// Picks a start value by key type and lets FreeIdStart probe upward from it for a number
        /// without a record.
        /// </summary>
        public int FreeId
        {
            get
            {
                int nStartId = 1;

                // Integer keys start one above the largest key through NextFreeId(Int32.MaxValue);
                // string keys start at the largest numeric key itself, which the probe then steps
                // past; upper-case string, memo and other types start at 1.
                switch (_arrFields[PrimaryKeyIndex].TypeCode)
                {
                    case DataTypes.enuSDTypeCodes.TypeInt32:
                    case DataTypes.enuSDTypeCodes.TypeInt64:
                    case DataTypes.enuSDTypeCodes.TypeInt16:
                    case DataTypes.enuSDTypeCodes.TypeUInt64:
                        nStartId = this.NextFreeId(Int32.MaxValue);
                        break;
                    case DataTypes.enuSDTypeCodes.TypeString:
                        nStartId = this.MaxNumericId();
                        break;
                    case DataTypes.enuSDTypeCodes.TypeUCaseString:
                        break;
                    case DataTypes.enuSDTypeCodes.TypeMemo:
                        break;
                }
                return FreeIdStart(nStartId);
            }
        }

        #endregion

        #region Functions

           /// <summary>
           /// Counts up from iStartvalue until Exists reports no record, e.g. start 7 with keys 7
           /// and 8 present returns 9. Exists returns false only from its catch block, so the loop
           /// stops at the first number whose check ends there; errors here are shown and 0 is
           /// returned.
           /// </summary>
           public int FreeIdStart(int iStartvalue)
        {
            int nStartId = iStartvalue;
            try
            {
                while (this.Exists(nStartId.ToString(), ExHandler.enuExHandling.ExIgnore))
                {
                    nStartId += 1;
                }

                return nStartId;
            }
            catch (Exception xUnhandled)
            {
                _clsExHandler.HandleException(xUnhandled, ExHandler.enuExHandling.ExShow);   // Hier nicht werfen
                return 0;
            }
        }


        /// <summary>
        /// Largest numeric key with nothing excluded.
        /// </summary>
        public int MaxNumericId()
        {
            return MaxNumericId("");
        }

        /// <summary>Get the maximal numeric id in the table.</summary>
        public int MaxNumericId(string sExcludedId)
        {
            // Uses a private command so the shared command's text is left alone.
            IDbCommand cmdMax = null;
            try
            {
                String sSQL;
                string sPrimaryKey = PrimaryKeyName;
                // Only keys that look numeric count: Access's Isnumeric returns -1 for true, MySQL
                // matches digits only by regex, SQLite's GLOB takes values starting with a digit
                // and casts them to INTEGER for MAX, and other engines use Isnumeric = 1.
                switch (mDatabaseType)
                {
                    case DataHandlerExtensions.SupportedDatabases.Access:
                        sSQL = "SELECT MAX(" + sPrimaryKey + ") AS MaxNumeric FROM " + Tablename + " WHERE Isnumeric(" + sPrimaryKey + ") = -1";
                        break;
                    case DataHandlerExtensions.SupportedDatabases.MySQL:
                        sSQL = "SELECT MAX(" + sPrimaryKey + ") AS MaxNumeric FROM " + Tablename + " WHERE " + sPrimaryKey + " REGEXP('(^[0-9]+$)')";
                        break;
                    case DataHandlerExtensions.SupportedDatabases.SQLite:
                        sSQL = "SELECT MAX(CAST(" + sPrimaryKey + " AS INTEGER)) AS MaxNumeric FROM " + Tablename + " WHERE " + sPrimaryKey + " GLOB '[0-9]*'";
                        break;
                    default:
                        sSQL = "SELECT MAX(" + sPrimaryKey + ") AS MaxNumeric FROM " + Tablename + " WHERE Isnumeric(" + sPrimaryKey + ") = 1";
                        break;
                }
                // The excluded key is left out of the maximum, e.g. keys 3, 9 and 12 with
                // sExcludedId "12" give 9; integer key types compare with the value converted by
                // CLong, other types with the escaped text in quotes.
                if (!String.IsNullOrEmpty(sExcludedId))
                {
                    switch (_arrFields[PrimaryKeyIndex].TypeCode)
                    {
                        case DataTypes.enuSDTypeCodes.TypeInt32:
                        case DataTypes.enuSDTypeCodes.TypeInt64:
                        case DataTypes.enuSDTypeCodes.TypeInt16:
                        case DataTypes.enuSDTypeCodes.TypeUInt64:
                            sSQL = sSQL + " AND " + sPrimaryKey + " <> " + DataHandlerBase.CLong(sExcludedId);
                            break;
                        default:
                            sSQL = sSQL + " AND " + sPrimaryKey + " <> '" + SqlEscape(sExcludedId) + "'";
                            break;
                    }
                }
                cmdMax = _conDb.CreateCommand();
                cmdMax.Transaction = mTransaction;
                cmdMax.CommandText = sSQL;
                long lResult = DataHandlerBase.CLong(cmdMax.ExecuteScalar());
                int iResult = 0;
                // Values at or above Int32.MaxValue leave iResult at 0, which maps to 1 like an
                // empty result; e.g. 42 returns 42 and 5000000000 returns 1.
                if (lResult < Int32.MaxValue)
                {
                    iResult = Convert.ToInt32(lResult);
                }
                if (iResult == 0)
                {
                    return 1;
                }
                else
                {
                    return iResult;
                }
            }
            catch (Exception xUnhandled)
            {
                // Errors are passed on with ExThrow; -1 is the result if the handler returns.
                _clsExHandler.HandleException(xUnhandled, ExHandler.enuExHandling.ExThrow);   // Hier nicht handeln, wird im Aufruf behandelt
                return -1;
            }
            finally
            {
                if (cmdMax != null) cmdMax.Cancel();
                if (cmdMax != null) cmdMax.Dispose();
            }
        }

        public string CurrentUserID
        {
            get
            {
                return msUserId;
            }
            set
            {
                msUserId = value;
            }
        }

        #endregion

        #region Procedures

        /// <summary>
        /// ORs the named flag over all trigger rows, reading each with CBoolean; a null table gives
        /// false, and a read error such as a missing column is turned into false.
        /// </summary>
        private bool GetValueFromTriggerTable(string sColumn)
        {
            bool bResult = false;
            try
            {
                DataTable dtTriggers = Triggers;
                if (dtTriggers != null)
                {
                    for (int i = 0; i < dtTriggers.Rows.Count; i++)
                    {
                        if (DataHandlerBase.CBoolean(dtTriggers.Rows[i][sColumn])) bResult = true;
                    }
                }
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>Escapes a value for use inside a quoted SQL string literal.</summary>
        private string SqlEscape(string sValue)
        {
            // Null yields an empty literal body.
            if (sValue == null) return "";
            string sResult = sValue;
            // MySQL treats a backslash as an escape in string literals by default, so backslashes
            // are doubled before quotes; e.g. a\b'c becomes a\\b''c on MySQL and a\b''c elsewhere.
            if (mDatabaseType == DataHandlerExtensions.SupportedDatabases.MySQL) sResult = sResult.Replace("\\", "\\\\");
            return sResult.Replace("'", "''");
        }

        /// <summary>
        /// Called in finally after each use of the shared command, so the next statement does not
        /// start from stale command text.
        /// </summary>
        protected void CommandClear()
        {
            if (mCmd != null)
            {
                // MySQL and PostgreSQL create a new command and handle a already set command in a wrong way.
                // If the command is canceled the whole transaction will be rolled back.
                // If the same command is used, everything works.
                if (mDatabaseType == DataHandlerExtensions.SupportedDatabases.MySQL ||
                     mDatabaseType == DataHandlerExtensions.SupportedDatabases.PostgreSQL)
                {
                    mCmd.CommandText = "";
                    mCmd.Transaction = null;
                }
                else
                {
                    // Dropping the reference makes the next Command access create a fresh command
                    // with the current transaction.
                    mCmd.Cancel();
                    mCmd = null;
                }
            }
        }

        /// <summary>
        /// Number of rows in the whole table.
        /// </summary>
        public virtual int Count()
        {
            return Count("");
        }

        /// <summary>
        /// Counts rows matching sFilter, given with or without a leading WHERE; e.g. "Active = 1"
        /// gives SELECT COUNT(*) FROM T WHERE Active = 1. Errors are shown and 0 is returned, so a
        /// 0 alone does not tell an empty result from a failure.
        /// </summary>
        public virtual int Count(string sFilter)
        {
            try
            {
                String sSQL = "SELECT COUNT(*) FROM " + Tablename;
                if (!String.IsNullOrEmpty(sFilter))
                {
                    if (!sFilter.Trim().ToUpper().StartsWith("WHERE"))
                    {
                        sSQL += " WHERE ";
                    }
                    sSQL += sFilter;
                }
                Command.CommandText = sSQL;
                return DataHandlerBase.CInt(Command.ExecuteScalar());
            }
            catch (Exception xUnhandled)
            {
                _clsExHandler.HandleException(xUnhandled, ExHandler.enuExHandling.ExShow);
                return 0;
            }
            finally
            {
                CommandClear();
            }
        }
        
        /// <summary>
        /// Builds SELECT ... FROM Tablename, adding the SELECT, WHERE and ORDER BY keywords only
        /// where the given parts lack them, and fills the result through an adapter on the current
        /// transaction. E.g. ("Name", "City='X'", "Name") yields SELECT Name FROM T  WHERE City='X'
        /// ORDER BY Name; errors are shown and null is returned.
        /// </summary>
        public virtual DataTable DataTable(string sSelect, string sFilter, string sOrderBy)
        {
            try
            {
                // Hilfsvariable fuer SQL-Aufbau
                string sSql = "";

                // SELECT aufbauen
                if (!sSelect.ToUpper().StartsWith("SELECT")) sSql = "SELECT ";
                sSql = sSql + sSelect + " FROM " + Tablename + " ";

                // Filter-String dazufuegen falls Zeichen-String uebergeben wurde
                if (!string.IsNullOrEmpty(sFilter))
                {
                    if (!sFilter.Trim().ToUpper().StartsWith("WHERE")) sSql = sSql + " WHERE ";
                    sSql = sSql + sFilter;
                }

                // Order-Statement dazufuegen falls Zeichen-String uebergeben wurde
                if (!string.IsNullOrEmpty(sOrderBy))
                {
                    if (!sOrderBy.Trim().ToUpper().StartsWith("ORDER")) sSql = sSql + " ORDER BY ";
                    sSql = sSql + sOrderBy;
                }

                Command.CommandText = sSql;

                IDataAdapter da = DBConnection.SDDBConnection.GetAdapter(_conDb, Transaction, sSql);

                DataSet xWrkDs = new DataSet();
                da.Fill(xWrkDs);
                // The first table is copied and renamed to Tablename so it outlives the disposed
                // DataSet and carries the table's name instead of the adapter's default name.
                DataTable dt = xWrkDs.Tables[0].Copy();
                dt.TableName = Tablename;

                xWrkDs.Dispose();

                return dt;
            }
            catch (Exception xUnhandled)
            {
                // Fehlerbehandlung
                _clsExHandler.ShowException(xUnhandled);
                return null;
            }
        }

        /// <summary>
        /// All columns with the given filter and order.
        /// </summary>
        public virtual DataTable DataTable(string sFilter, string sOrderBy)
        {
            return DataTable("SELECT * ", sFilter, sOrderBy);
        }

        /// <summary>
        /// With bUseOrderBy the order text starts with ORDER after trimming, so DataTable adds no
        /// second ORDER BY and rows come sorted by primary key ascending.
        /// </summary>
        public virtual DataTable DataTable(string sFilter, bool bUseOrderBy)
        {
            if (bUseOrderBy)
            {
                return DataTable(sFilter, " ORDER BY " + PrimaryKeyName + " ASC");
            }
            else
            {
                return DataTable(sFilter, "");
            }
        }

        /// <summary>
        /// All rows, sorted by primary key unless bUseOrderBy is false.
        /// </summary>
        public virtual DataTable DataTable(bool bUseOrderBy)
        {
            return DataTable("", bUseOrderBy);
        }

        /// <summary>
        /// All rows sorted by primary key.
        /// </summary>
        public virtual DataTable DataTable()
        {
            return DataTable("", true);
        }

        /// <summary>
        /// Deletes the current record with the base class's SqlDelete, after a confirmation dialog
        /// when Dialog is true; an answer other than Yes returns false without touching the
        /// database.
        /// </summary>
        public virtual bool Delete(bool Dialog)
        {
            try
            {
                DialogResult drResult;

                if (Dialog)
                {
                    drResult = _clsExHandler.DlgDeleteRecord(PrimaryKeyValue);
                }
                else
                {
                    drResult = DialogResult.Yes;
                }
                if (drResult == DialogResult.Yes)
                {
                    Command.CommandText = SqlDelete;
                    Command.ExecuteNonQuery();
                    // After the delete, pending edits are dropped and the handler is marked as
                    // holding no record.
                    CancelUpdate();
                    IsNothing = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception xUnhandled)
            {
                // Errors are passed on with ExThrow; the shared command is reset in finally either
                // way.
                _clsExHandler.HandleException(xUnhandled, ExHandler.enuExHandling.ExThrow);
                return false;
            }
            finally
            {
                CommandClear();
            }
        }

        /// <summary>
        /// Counts rows with the given key, turned into a literal for the key's type by CSqlVal. A
        /// non-zero count returns true; a zero count goes to ThrowException with
        /// ErrRecordDoesNotExist, and whatever reaches the catch is handled per OnEx and yields
        /// false.
        /// </summary>
        public virtual bool Exists(string ID, ExHandler.enuExHandling OnEx)
        {
            try
            {
                string sID = DataHandlerExtensions.CSqlVal(ID, _arrFields[PrimaryKeyIndex].TypeCode, mDatabaseType).ToString();
                string sSql = "SELECT COUNT(*) FROM " + Tablename +
                             " WHERE " + PrimaryKeyName + "=" + sID;
                Command.CommandText = sSql;
                if (Convert.ToInt32(Command.ExecuteScalar()) == 0)
                {
                    _clsExHandler.ThrowException(ExHandler.enuMsgNoPs.ErrRecordDoesNotExist, ID, Tablename);
                }
                return true;
            }
            catch (Exception xUnhandled)
            {
                _clsExHandler.HandleException(xUnhandled, OnEx);
                return false;
            }
            finally
            {
                CommandClear();
            }
        }

        /// <summary>
        /// Reads the nearest record whose key is less than or equal to sID, through the FindFirst
        /// query of Locate.
        /// </summary>
        public bool FindPrevious(string sID, ExHandler.enuExHandling iOnEx)
        {
            return Locate(sID, enuMoveDirections.FindFirst, iOnEx);
        }

        /// <summary>
        /// Reads the nearest record whose key is greater than or equal to sID.
        /// </summary>
        public bool FindNext(string sID, ExHandler.enuExHandling iOnEx)
        {
            return Locate(sID, enuMoveDirections.FindNext, iOnEx);
        }

        /// <summary>
        /// Copies reader column i into field i, so the reader's columns must come in the field
        /// array's order, as with SELECT * on the table whose schema built the array; afterwards no
        /// field counts as changed and the handler holds an unedited record.
        /// </summary>
        protected void FillFieldArray(IDataReader dr)
        {
            for (int i = 0; i <= dr.FieldCount - 1; i++)
            {
                AssignSqlValue(ref _arrFields[i], dr, i);
                _arrFields[i].ValChanged = false;
            }
            _iEditMode = enuEditModes.EditModeNone;
            mbIsNothing = false;
        }

        /// <summary>
        /// Stores one column in a field: a database NULL becomes 0 for the double, single and
        /// integer types listed and DBNull for others, and a read error also leaves DBNull.
        /// </summary>
        private void AssignSqlValue(ref udtField field, IDataReader dr, int iColumn)
        {
            object wrkValue;
            try
            {
                wrkValue = dr.GetValue(iColumn);
                if (Convert.IsDBNull(wrkValue))
                {
                    if (field.TypeCode == DataTypes.enuSDTypeCodes.TypeDouble ||
                         field.TypeCode == DataTypes.enuSDTypeCodes.TypeInt32 ||
                         field.TypeCode == DataTypes.enuSDTypeCodes.TypeInt64 ||
                         field.TypeCode == DataTypes.enuSDTypeCodes.TypeInt16 ||
                         field.TypeCode == DataTypes.enuSDTypeCodes.TypeSingle ||
                         field.TypeCode == DataTypes.enuSDTypeCodes.TypeUInt64)
                    {
                        field.Val = 0;
                    }
                    else
                    {
                        field.Val = DBNull.Value;
                    }
                }
                else
                {
                    field.Val = wrkValue;
                }
            }
            catch (Exception)
            {
                field.Val = DBNull.Value;
            }
        }

        /// <summary>
        /// Sets the table name and passes the table's schema, read through the current transaction,
        /// to InitializeFieldArray; the query-building members rely on Tablename and the key
        /// field's type, so this runs before them.
        /// </summary>
        public void Init(string Tablename)
        {
            _sTablename = Tablename;
            // Tabellenfelder auslesen
            InitializeFieldArray(DBConnection.SDDBConnection.GetSchema(_conDb, Tablename, Transaction, true));
        }

        /// <summary>Sucht in der Tabelle nach einer ID und liest die Werte aus.</summary>
        /// <param name="sVal">suchender Wert</param>
        /// <param name="iDirection">gibt an welchen Datensatz aus sVal gelesen werden soll.<br />
        ///     Wird "FindFirst" gesetzt wird der erste Datensatz gelesen der kleiner oder gleich "sVal" ist.<br />
        ///     Wird "FindNext" gesetzt wird der nächste Datensatz gelesen der größer oder gleich "sVal" ist.</param>
        /// <param name="iOnEx">Exceptionbehandlung</param>
        /// <returns>True, wenn Datensatz gefunden wurde</returns>
        public virtual bool Locate(string sVal, enuMoveDirections iDirection, ExHandler.enuExHandling iOnEx)
        {
            // Declared outside the try so finally can close the reader on every path.
            IDataReader dr = null;
            try
            {
                string sSql = "";
                string sPrimaryKey = PrimaryKeyName;
                // The key is turned into a SQL literal for its type; MoveFirst and MoveLast pass
                // an empty string whose literal their queries do not use.
                string sValue = DataHandlerExtensions.CSqlVal(sVal, _arrFields[PrimaryKeyIndex].TypeCode, mDatabaseType).ToString();

                // Vorbereiten des SQL-String zur Rekordsuche
                switch (iDirection)
                {
                    // Access and SQL Server dialects take one row with TOP 1, MySQL, SQLite and
                    // PostgreSQL with LIMIT 1; other kinds leave sSql empty. With keys 3, 5 and 8:
                    // FindFirst("6") reads 5, FindNext("6") reads 8, MovePrevious("5") reads 3 and
                    // MoveNext("8") finds nothing.
                    case enuMoveDirections.FindFirst:
                        switch (mDatabaseType)
                        {
                            case DataHandlerExtensions.SupportedDatabases.Access:
                            case DataHandlerExtensions.SupportedDatabases.MSSQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                                sSql = "SELECT TOP 1 * FROM " + Tablename + " WHERE " + sPrimaryKey + " <= " + sValue + " ORDER BY " + sPrimaryKey + " DESC";
                                break;
                            case DataHandlerExtensions.SupportedDatabases.MySQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLite:
                            case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                                sSql = "SELECT * FROM " + Tablename + " WHERE " + sPrimaryKey + " <= " + sValue + " ORDER BY " + sPrimaryKey + " DESC LIMIT 1";
                                break;
                        }
                        break;
                    case enuMoveDirections.FindNext:
                        switch (mDatabaseType)
                        {
                            case DataHandlerExtensions.SupportedDatabases.Access:
                            case DataHandlerExtensions.SupportedDatabases.MSSQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                                sSql = "SELECT TOP 1 * FROM " + Tablename + " WHERE " + sPrimaryKey + " >= " + sValue + " ORDER BY " + sPrimaryKey + " ASC";
                                    break;
                            case DataHandlerExtensions.SupportedDatabases.MySQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLite:
                            case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                                sSql = "SELECT * FROM " + Tablename + " WHERE " + sPrimaryKey + " >= " + sValue + " ORDER BY " + sPrimaryKey + " ASC LIMIT 1";
                                break;
                        }
                        break;
                    case enuMoveDirections.MoveFirst:
                        switch (mDatabaseType)
                        {
                            case DataHandlerExtensions.SupportedDatabases.Access:
                            case DataHandlerExtensions.SupportedDatabases.MSSQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                                sSql = "SELECT TOP 1 * FROM " + Tablename + " ORDER BY " + sPrimaryKey + " ASC";
                                break;
                            case DataHandlerExtensions.SupportedDatabases.MySQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLite:
                            case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                                sSql = "SELECT * FROM " + Tablename + " ORDER BY " + sPrimaryKey + " ASC LIMIT 1";
                            break;
                        }
                        break;
                    case enuMoveDirections.MovePrevious:
                        switch (mDatabaseType)
                        {
                            case DataHandlerExtensions.SupportedDatabases.Access:
                            case DataHandlerExtensions.SupportedDatabases.MSSQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                            sSql = "SELECT TOP 1 * FROM " + Tablename + " WHERE " + sPrimaryKey + " < " + sValue + " ORDER BY " + sPrimaryKey + " DESC";
                            break;
                            case DataHandlerExtensions.SupportedDatabases.MySQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLite:
                            case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                        sSql = "SELECT * FROM " + Tablename + " WHERE " + sPrimaryKey + " < " + sValue + " ORDER BY " + sPrimaryKey + " DESC LIMIT 1";
                                break;
                        }
                    break;
                    case enuMoveDirections.MoveNext:
                    switch (mDatabaseType)
                    {
                        case DataHandlerExtensions.SupportedDatabases.Access:
                        case DataHandlerExtensions.SupportedDatabases.MSSQL:
                        case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                        sSql = "SELECT TOP 1 * FROM " + Tablename + " WHERE " + sPrimaryKey + " > " + sValue + " ORDER BY " + sPrimaryKey + " ASC";
                                break;
                        case DataHandlerExtensions.SupportedDatabases.MySQL:
                        case DataHandlerExtensions.SupportedDatabases.SQLite:
                        case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                             sSql = "SELECT * FROM " + Tablename + " WHERE " + sPrimaryKey + " > " + sValue + " ORDER BY " + sPrimaryKey + " ASC LIMIT 1";
                                break;
                        }
                        break;
                    case enuMoveDirections.MoveLast:
                        switch (mDatabaseType)
                        {
                            case DataHandlerExtensions.SupportedDatabases.Access:
                            case DataHandlerExtensions.SupportedDatabases.MSSQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                                sSql = "SELECT TOP 1 * FROM " + Tablename + " ORDER BY " + sPrimaryKey + " DESC";
                                    break;
                            case DataHandlerExtensions.SupportedDatabases.MySQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLite:
                            case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                                 sSql = "SELECT * FROM " + Tablename + " ORDER BY " + sPrimaryKey + " DESC LIMIT 1";
                              break;
                        }
                        break;
                    // Any other direction, including MoveTo used by Read, matches the key exactly.
                    default:
                        switch (mDatabaseType)
                        {
                            case DataHandlerExtensions.SupportedDatabases.Access:
                            case DataHandlerExtensions.SupportedDatabases.MSSQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                                sSql = "SELECT TOP 1 * FROM " + Tablename + " WHERE " + sPrimaryKey + "=" + sValue;
                                break;
                            case DataHandlerExtensions.SupportedDatabases.MySQL:
                            case DataHandlerExtensions.SupportedDatabases.SQLite:
                            case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                                 sSql = "SELECT * FROM " + Tablename + " WHERE " + sPrimaryKey + "=" + sValue + " LIMIT 1";
                             break;
                        }
                        break;
                }
                Command.CommandText = sSql;
                // SingleRow lets the provider stop after one row; each query already asks for at
                // most one.
                dr = Command.ExecuteReader(CommandBehavior.SingleRow);

                // A found row replaces the field values, discards pending edits and marks the
                // handler as holding a record.
                if (dr.Read())
                {
                    FillFieldArray(dr);
                    CancelUpdate();
                    IsNothing = false;
                    dr.Close();
                    return true;
                }
                else if (iDirection == enuMoveDirections.MoveTo)
                {
                    // An exact-key lookup reports the missing key; the directional moves report
                    // end of data with ErrEOF.
                    _clsExHandler.ThrowException(ExHandler.enuMsgNoPs.ErrRecordDoesNotExist, sVal, Tablename);
                }
                else
                {
                    _clsExHandler.ThrowException(ExHandler.enuMsgNoPs.ErrEOF);
                }
                // With no row read the result is false, whether ThrowException raises into the
                // catch below or returns.
                return false;
            }
            catch (Exception xUnhandled)
            {
                _clsExHandler.HandleException(xUnhandled, iOnEx);
                return false;
            }
            finally
            {
                // The reader is closed before CommandClear resets the shared command it was opened
                // on.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }
                CommandClear();
            }
		}

        /// <summary>
        /// The empty key is ignored by the MoveFirst query, which sorts by key ascending.
        /// </summary>
        public bool MoveFirst(ExHandler.enuExHandling iOnEx)
        {
            return Locate("", enuMoveDirections.MoveFirst, iOnEx);
        }

        /// <summary>
        /// Record with the next key strictly below sID.
        /// </summary>
        public bool MovePrevious(string sID, ExHandler.enuExHandling iOnEx)
        {
            return Locate(sID, enuMoveDirections.MovePrevious, iOnEx);
        }

        /// <summary>
        /// Record with the next key strictly above sID.
        /// </summary>
        public bool MoveNext(string sID, ExHandler.enuExHandling iOnEx)
        {
            return Locate(sID, enuMoveDirections.MoveNext, iOnEx);
        }

        /// <summary>
        /// Record with the highest key; the empty key is not used.
        /// </summary>
        public bool MoveLast(ExHandler.enuExHandling iOnEx)
        {
            return Locate("", enuMoveDirections.MoveLast, iOnEx);
        }

        /// <summary>Fills the field and value properties with the record with the id set in "sID"</summary>
        public virtual bool Read(string sID, ExHandler.enuExHandling iOnEx)
        {
             // Exact-key lookup; a missing key raises ErrRecordDoesNotExist to the handler per
             // iOnEx and returns false.
             return Locate(sID, enuMoveDirections.MoveTo, iOnEx);
        }

        /// <summary>Writes the actual values of the value properties to the database.</summary>
        /// <remarks>It depends on the internal edit mode if an "insert" or "update" statement is executed.</remarks>
        public virtual void Update()
        {
            try
            {
                // SqlCommand from the base class holds the insert or update text for the current
                // edit mode; an empty statement returns without a query.
                string sSQL = SqlCommand;
                if (!String.IsNullOrEmpty(sSQL))
                {
                    // For .net framework 1.1 deutsches tausender trennzeichen "." führt sonst zu unendlich_- as a value for double
                    sSQL = sSQL.Replace("-unendlich", "0");
                    // Running the "-unendlich" replacement first turns the whole negative token
                    // into 0; the other order would leave -0.
                    sSQL = sSQL.Replace("unendlich", "0");
                    sSQL = sSQL.Replace("n. def.", "0");

                    // check for injection attack
                    if (mbUseSqlValidation)
                    {
                        // With validation on, a statement flagged by CheckForSqlInjection is not
                        // executed, and an exception carrying the statement text is passed on with
                        // ExThrow.
                        if (!TableHandler.CheckForSqlInjection(sSQL))
                        {
                            Command.CommandText = sSQL;
                            Command.ExecuteNonQuery();
                            // After a successful write the edit mode becomes update, so the next
                            // Update on this record is built for update rather than insert.
                            _iEditMode = enuEditModes.EditModeUpdate;
                        }
                        else
                        {
                            Exception xMalsql = new Exception("SQL Injection Attack in Statement:" +
                                Environment.NewLine + sSQL);
                            _clsExHandler.HandleException(xMalsql, ExHandler.enuExHandling.ExThrow);
                        }
                    }
                    else
                    {
                        Command.CommandText = sSQL;
                        Command.ExecuteNonQuery();
                        _iEditMode = enuEditModes.EditModeUpdate;
                    }
                }
                return;
            }
            catch (Exception xUnhandled)
            {
                // Errors are passed on with ExThrow; the shared command is reset in finally.
                _clsExHandler.HandleException(xUnhandled, ExHandler.enuExHandling.ExThrow);
                return;
            }
            finally
            {
                CommandClear();
            }
        }

        // Export eines Datensatzes in ein definiertes XML Format
        public virtual void ExportToXML(string Path)
		{
			XmlDocument xDoc = null;
			try
			{
                // Any existing file is removed so the writer below starts a new document.
                if (File.Exists(Path)) File.Delete(Path);

                xDoc = new XmlDocument();
				// The header comments and the root element are written with XmlTextWriter first;
				// the file is then reloaded into an XmlDocument to add the record.
				XmlTextWriter xTWriter = new XmlTextWriter(Path, Encoding.UTF8);

				// Indentierung
				xTWriter.Formatting = Formatting.Indented;

				// Rahmenstart
				xTWriter.WriteStartDocument();
				xTWriter.WriteComment("Diese Datei wurde mit dem Programm SD-Win erstellt.");
				xTWriter.WriteComment("Sie finden uns unter www.vendor.example"); 
				xTWriter.WriteComment("");
				xTWriter.WriteStartElement("SD-Win");
				// Closing the writer ends the still open root element, leaving an empty root in
				// the file for xDoc.Load to read.
				xTWriter.Close();

				// XmlDokument mit Daten füllen
				xDoc.Load(Path);

				// Wurzelelement holen
				XmlNode xRootNode = xDoc.DocumentElement;		

				// Alle Knoten die innerhalb des Wurzelelements angehängt werden
				XmlNode xDbNode, xTableNode;
				XmlAttribute xAtt;

				// Tabelle im Wurzelelement anhängen
				XmlNode xTable = xDoc.CreateNode(XmlNodeType.Element, Tablename, "");
				xRootNode.AppendChild(xTable);

				// MetaData
				xDbNode = xDoc.CreateNode(XmlNodeType.Element, "MetaDatas", "");
				xTable.AppendChild(xDbNode);

				// PrimaryKeys
				for(int i=0; i < _arrFields.Length; i++)
				{
					if(_arrFields[i].PrimaryKey)
					{
						// PrimaryKey Element
						xTableNode = xDoc.CreateNode(XmlNodeType.Element, "PrimaryKey", "");
						// One PrimaryKey element per key field, with an attribute named after the
						// field holding its value as text.
						xAtt = xDoc.CreateAttribute(_arrFields[i].Fieldname);
						xAtt.Value = DataHandlerBase.CString(_arrFields[i].Val);
						xTableNode.Attributes.Append(xAtt);
						xDbNode.AppendChild(xTableNode);
					}
				}
				

				xDbNode = xDoc.CreateNode(XmlNodeType.Element, "Datas", "");
				xTable.AppendChild(xDbNode);
				// Datenfelder in der Tabelle
				for(int i=0; i < _arrFields.Length; i++)
				{
					// Feldname holen
					xTableNode = xDoc.CreateNode(XmlNodeType.Element, _arrFields[i].Fieldname, "");
					// Each field, key fields included, gets an element named after it with its
					// value in a Value attribute.
					xAtt = xDoc.CreateAttribute("Value");
					xAtt.Value = DataHandlerBase.CString(_arrFields[i].Val);
					xTableNode.Attributes.Append(xAtt);
					xDbNode.AppendChild(xTableNode);
				}

				xDoc.Save(Path);
			}
			catch (Exception xUnhandled)
			{
				_clsExHandler.HandleException(xUnhandled, ExHandler.enuExHandling.ExThrow);
				return;
			}
			finally
			{
				if (xDoc != null)
				{
					// Saving again in finally also writes out whatever was built when an error
					// interrupted the export.
					xDoc.Save(Path);
				}
			}			
		}	
      #endregion
    }                   //class
}                       //namespace
