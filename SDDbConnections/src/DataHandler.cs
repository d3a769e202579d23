/*
 * Builds SQL text fragments for eight database engines: NULL fallbacks, numeric tests, quoted
 * field names, and literals for dates, times, booleans, strings and numbers. CSqlVal is the
 * central dispatcher. It picks a formatter from a DataTypes type code, and the SqlInString
 * overloads use it to turn lists or a table column into an IN clause. Type codes can also be
 * mapped to System.Data.DbType and to and from plain integers, and the two integer maps must stay
 * exact inverses. IDataReaderExtensions adds small reader checks and a copy into a DataTable. No
 * state is kept, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ZallaFen
{
    /// <summary>
    /// Stateless helpers that return SQL text for the chosen engine. CSqlDateTime, CSqlBool,
    /// CSqlString and CSqlNum are extension methods on object, so they can be called directly on
    /// any value.
    /// </summary>
    public static class DataHandlerExtensions
    {
        /// <summary>
        /// The values are set explicitly, so casting to int gives 1 through 8 whatever the
        /// declaration order. None of the methods below has a case of its own for Oracle or DB2.
        /// They get an empty string from the condition builders and MSSQL-style output elsewhere.
        /// </summary>
        public enum SupportedDatabases : int
        {
            Access = 1,
            MSSQL = 2,
            MySQL = 3,
            SQLite = 4,
            PostgreSQL = 5,
            SQLAzure = 6,
            Oracle = 7,
            DB2 = 8,
        }

        /// <summary>
        /// Wraps TableField so that NULL reads as an empty string. Oracle and DB2 match no case and
        /// get an empty string back.
        /// </summary>
        public static string IsNullCondition(string TableField, DataHandlerExtensions.SupportedDatabases DataBaseType)
        {
            string rtn = "";
            try
            {
                switch (DataBaseType)
                {
                    case DataHandlerExtensions.SupportedDatabases.Access:
                        rtn = "IIF(" + TableField + " Is NULL,''," + TableField + ")";
                        break;
                    case DataHandlerExtensions.SupportedDatabases.MSSQL:
                    case DataHandlerExtensions.SupportedDatabases.SQLite:
                    case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                        rtn = "ISNULL(" + TableField + ", '')";
                        break;
                    // MySQL field names are put in backticks unless the text already starts with
                    // one or contains select in any letter case. The lower-casing lets SELECT and
                    // Select match too.
                    case DataHandlerExtensions.SupportedDatabases.MySQL:
                        // 小文字ので判定しているのは2022/03/29追加
                        if (TableField.StartsWith("`") || TableField.ToLower().Contains("select"))
                        {
                            // すでにコーテーションで囲まれているか、SQL文なら何もしない
                            rtn = "IFNULL(" + TableField + ", '')";
                        }
                        else if (TableField.Contains("."))
                        {
                            // For example, t.name becomes IFNULL(t.`name`, ''). Only the first two
                            // dot-separated parts are used.
                            string[] items = TableField.Split(".".ToCharArray());
                            rtn = "IFNULL(" + items[0] + ".`" + items[1] + "`, '')";
                        }
                        else
                        {
                            rtn = "IFNULL(`" + TableField + "`, '')";
                        }
                        break;
                    case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                        rtn = "CASE " + TableField + " WHEN " + TableField + " IS NULL THEN '' ELSE " + TableField + " END";
                        break;
                }

                return rtn;
            }
            catch (Exception)
            {
                // rtn still holds an empty string here when the exception came from inside the
                // switch, for example a null TableField in the MySQL branch failing at StartsWith.
                return rtn;
            }
        }
        /// <summary>
        /// ReplacementValue is inserted unquoted as the fallback, so it must already be an SQL literal
        /// or expression, such as the output of CSqlString or CSqlNum.
        /// </summary>
        public static string IsNullCondition(string TableField, string ReplacementValue, DataHandlerExtensions.SupportedDatabases DataBaseType)
        {
            // Uses the same branching as the two-argument overload, but puts ReplacementValue
            // where that one puts ''. For example, t.qty with 0 on MSSQL gives ISNULL(t.qty, 0).
            string rtn = "";
            try
            {
                switch (DataBaseType)
                {
                    case DataHandlerExtensions.SupportedDatabases.Access:
                        rtn = "IIF(" + TableField + " Is NULL," + ReplacementValue + "," + TableField + ")";
                        break;
                    case DataHandlerExtensions.SupportedDatabases.MSSQL:
                    case DataHandlerExtensions.SupportedDatabases.SQLite:
                    case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                        rtn = "ISNULL(" + TableField + ", " + ReplacementValue + ")";
                        break;
                    case DataHandlerExtensions.SupportedDatabases.MySQL:
                        // 小文字ので判定しているのは2022/03/29追加
                        if (TableField.StartsWith("`") || TableField.ToLower().Contains("select"))
                        {
                            // すでにコーテーションで囲まれているか、SQL文なら何もしない
                            rtn = "IFNULL(" + TableField + ", " + ReplacementValue + ")";
                        }
                        else if (TableField.Contains("."))
                        {
                            // For example, t.qty with replacement 0 gives IFNULL(t.`qty`, 0).
                            string[] items = TableField.Split(".".ToCharArray());
                            rtn = "IFNULL(" + items[0] + ".`" + items[1] + "`, " + ReplacementValue + ")";
                        }
                        else
                        {
                            rtn = "IFNULL(`" + TableField + "`, " + ReplacementValue + ")";
                        }
                        break;
                    case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                        rtn = "CASE " + TableField + " WHEN " + TableField + " IS NULL THEN " + ReplacementValue + " ELSE " + TableField + " END";
                        break;
                }

                return rtn;
            }
            catch (Exception)
            {
                return rtn;
            }
        }
        /// <summary>
        /// Returns an expression that tests whether TableField holds a number. Oracle and DB2 match
        /// no case and get an empty string.
        /// </summary>
        public static string IsNumericCondition(string TableField, DataHandlerExtensions.SupportedDatabases DataBaseType)
        {
            string rtn = "";
            try
            {
                switch (DataBaseType)
                {
                    case DataHandlerExtensions.SupportedDatabases.Access:
                    case DataHandlerExtensions.SupportedDatabases.MSSQL:
                    case DataHandlerExtensions.SupportedDatabases.SQLite:
                    case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                        rtn = "IsNumeric(" + TableField + ")";
                        break;
                    case DataHandlerExtensions.SupportedDatabases.MySQL:
                    case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                        // The pattern accepts only a non-empty run of the digits 0 to 9. For
                        // example, price REGEXP('(^[0-9]+$)') is true for 125 but not for 12.5 or
                        // -3.
                        rtn = TableField + " REGEXP('(^[0-9]+$)')";
                        break;
                }

                return rtn;
            }
            catch (Exception)
            {
                return rtn;
            }
        }

        /// <summary>
        /// Returns a complete literal with its delimiters, or the unquoted keyword null when vVal
        /// is not a date or conversion throws. Access and Azure put the month first (MM/dd/yyyy),
        /// and MySQL, SQLite and PostgreSQL use yyyy-MM-dd. The default branch (MSSQL) uses
        /// ToShortDateString, so its text follows the current culture.
        /// </summary>
        public static string CSqlDate(object vVal, DataHandlerExtensions.SupportedDatabases database)
        {
            try
            {
                // The DataHandlerBase.IsDate check comes before Convert.ToDateTime, so ordinary
                // non-date input returns null without reaching the catch.
                if (DataHandlerBase.IsDate(vVal))
                {
                    DateTime tyVal = Convert.ToDateTime(vVal);
                    switch (database)
                    {
                        case DataHandlerExtensions.SupportedDatabases.Access:
                            return "#" + tyVal.Month.ToString("00") + "/" + tyVal.Day.ToString("00") + "/" + tyVal.Year.ToString() + "#";
                        case DataHandlerExtensions.SupportedDatabases.MySQL:
                        case DataHandlerExtensions.SupportedDatabases.SQLite:
                        case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                            return "'" + tyVal.Year.ToString() + "-" + tyVal.Month.ToString("00") + "-" + tyVal.Day.ToString("00") + "'";
                        case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                            return "'" + tyVal.Month.ToString("00") + "/" + tyVal.Day.ToString("00") + "/" + tyVal.Year.ToString() + "'";
                        // Oracle and DB2 also land in this branch, along with MSSQL.
                        default:
                            return "'" + tyVal.ToShortDateString() + "'";
                    }
                }
                else
                {
                    return "null";
                }
            }
            catch (Exception)
            {
                return "null";
            }
        }
        /// <summary>
        /// Same branches as CSqlDate, with the time added as 24-hour HH:mm:ss. Non-dates and
        /// conversion failures give the unquoted keyword null.
        /// </summary>
        public static string CSqlDateTime(this object vVal, DataHandlerExtensions.SupportedDatabases database)
        {
            try
            {
                if (DataHandlerBase.IsDate(vVal))
                {
                    DateTime tyVal = Convert.ToDateTime(vVal);
                    switch (database)
                    {
                        case DataHandlerExtensions.SupportedDatabases.Access:
                            // For example, day 5 of month 3 at 14:07:09 becomes #03/05/yyyy
                            // 14:07:09# on Access and '…-03-05 14:07:09' on MySQL, SQLite and
                            // PostgreSQL.
                            return "#" + tyVal.Month.ToString("00") + "/" + tyVal.Day.ToString("00") + "/" + tyVal.Year.ToString() + " " + tyVal.Hour.ToString("00") + ":" + tyVal.Minute.ToString("00") + ":" + tyVal.Second.ToString("00") + "#";
                        case DataHandlerExtensions.SupportedDatabases.MySQL:
                        case DataHandlerExtensions.SupportedDatabases.SQLite:
                        case DataHandlerExtensions.SupportedDatabases.PostgreSQL:
                            return "'" + tyVal.Year.ToString() + "-" + tyVal.Month.ToString("00") + "-" + tyVal.Day.ToString("00") + " " + tyVal.Hour.ToString("00") + ":" + tyVal.Minute.ToString("00") + ":" + tyVal.Second.ToString("00") + "'";
                        case DataHandlerExtensions.SupportedDatabases.SQLAzure:
                            return "'" + tyVal.Month.ToString("00") + "/" + tyVal.Day.ToString("00") + "/" + tyVal.Year.ToString() + " " + tyVal.Hour.ToString("00") + ":" + tyVal.Minute.ToString("00") + ":" + tyVal.Second.ToString("00") + "'";
                        default:
                            // Only the date part follows the current culture here. The time is
                            // always built from two-digit hour, minute and second.
                            return "'" + tyVal.ToShortDateString() + " " + tyVal.Hour.ToString("00") + ":" + tyVal.Minute.ToString("00") + ":" + tyVal.Second.ToString("00") + "'";
                    }
                }
                else
                {
                    return "null";
                }
            }
            catch
            {
                return "null";
            }
        }

        /// <summary>
        /// Quotes a field name so it can be used as an identifier. MySQL gets backticks and every
        /// other engine gets square brackets. A prefix before a dot stays unquoted, so t.name gives
        /// t.`name` on MySQL and t.[name] elsewhere. There is no try block, so a null sField throws
        /// at Contains.
        /// </summary>
        public static string EscapeSqlField(string sField, DataHandlerExtensions.SupportedDatabases database)
        {
            string rtn = sField;
            if (database == DataHandlerExtensions.SupportedDatabases.MySQL)
            {
                if (sField.Contains("."))
                {
                    string[] items = sField.Split(".".ToCharArray());
                    rtn = items[0] + ".`" + items[1] + "`";
                }
                else
                {
                    rtn = "`" + sField + "`";
                }
            }
            else
            {
                if (sField.Contains("."))
                {
                    string[] items = sField.Split(".".ToCharArray());
                    rtn = items[0] + ".[" + items[1] + "]";
                }
                else
                {
                    rtn = "[" + sField + "]";
                }
            }

            return rtn;
        }
        /// <summary>
        /// Returns an int, not a string. Access stores True as -1, so true becomes -1 there and 1
        /// on every other engine. False is always 0. PostgreSQL refuses an int for a boolean
        /// column and gets the string TRUE or FALSE instead.
        /// </summary>
        public static object CSqlBool(this object val, DataHandlerExtensions.SupportedDatabases database)
        {
            // The result is an object. Callers that concatenate it get the unquoted text -1, 1 or
            // 0, or TRUE or FALSE on PostgreSQL.
            if (database == DataHandlerExtensions.SupportedDatabases.PostgreSQL)
                return DataHandlerBase.CBoolean(val) ? "TRUE" : "FALSE";
            if (DataHandlerBase.CBoolean(val))
            {
                return (database == DataHandlerExtensions.SupportedDatabases.Access) ? -1 : 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Doubles each single quote and wraps the result in single quotes. On MySQL, where a
        /// backslash escapes the next character inside a string literal, backslashes are doubled as
        /// well. For example, O'Brien\x becomes 'O''Brien\\x' on MySQL and 'O''Brien\x' elsewhere.
        /// Any exception gives an empty literal.
        /// </summary>
        public static string CSqlString(this object vVal, DataHandlerExtensions.SupportedDatabases database)
        {
            try
            {
                string sRtn = DataHandlerBase.CString(vVal).Replace("'", "''");
                if (database == DataHandlerExtensions.SupportedDatabases.MySQL)
                {
                    sRtn = sRtn.Replace(@"\", @"\\");
                }

                return string.Format("'{0}'", sRtn);
            }
            catch
            {
                return "''";
            }
        }
        /// <summary>
        /// Builds the same literal as CSqlString, but takes the value as an ordinary parameter
        /// instead of as an extension method.
        /// </summary>
        public static string CSqlPathString(object vVal, DataHandlerExtensions.SupportedDatabases database)
        {
            try
            {
                string sRtn = DataHandlerBase.CString(vVal).Replace("'", "''");
                if (database == DataHandlerExtensions.SupportedDatabases.MySQL)
                {
                    sRtn = sRtn.Replace(@"\", @"\\");
                }

                return string.Format("'{0}'", sRtn);
            }
            catch
            {
                return "''";
            }
        }
        /// <summary>
        /// Fixes the engine to Access. Booleans therefore become -1 or 0 and dates become
        /// #MM/dd/yyyy#, and strings get no backslash doubling. Both SqlInString overloads that
        /// format through CSqlVal use this overload.
        /// </summary>
        public static object CSqlVal(object vVal, DataTypes.enuSDTypeCodes iTypeCode)
        {
            return CSqlVal(vVal, iTypeCode, DataHandlerExtensions.SupportedDatabases.Access);
        }
        // データベースに登録する際に使用
        public static object CSqlVal(object vVal, DataTypes.enuSDTypeCodes iTypeCode, DataHandlerExtensions.SupportedDatabases database)
        {
            // Chooses a formatter by type code and returns an object. It can be a quoted or
            // unquoted string, the int from CSqlBool on engines other than PostgreSQL, or, in the
            // default branch, the original value itself.
            switch (iTypeCode)
            {
                case DataTypes.enuSDTypeCodes.TypeBoolean:
                case DataTypes.enuSDTypeCodes.TypeUInt64:
                    return CSqlBool(vVal, database);
                case DataTypes.enuSDTypeCodes.TypeString:
                case DataTypes.enuSDTypeCodes.TypeUCaseString:
                case DataTypes.enuSDTypeCodes.TypeMemo:
                    // Unlike CSqlString, this reads vVal.ToString() directly. A null value gives
                    // the empty literal '' and has no catch around it.
                    string sVal = "";
                    if (vVal != null)
                    {
                        sVal = vVal.ToString().Replace("'", "''");
                    }

                    if (database == DataHandlerExtensions.SupportedDatabases.MySQL)
                    {
                        if (sVal.Contains(@"\"))
                        {
                            sVal = sVal.Replace(@"\", @"\\");
                        }
                    }

                    return string.Format("'{0}'", sVal);
                case DataTypes.enuSDTypeCodes.TypeInt16:
                case DataTypes.enuSDTypeCodes.TypeInt32:
                case DataTypes.enuSDTypeCodes.TypeInt64:
                case DataTypes.enuSDTypeCodes.TypeSingle:
                case DataTypes.enuSDTypeCodes.TypeDouble:
                case DataTypes.enuSDTypeCodes.TypeDecimal:
                    return CSqlNum(vVal);
                // TypeDateOrNull and TypeDate are written as date-only
                // literals. TypeDateTime and TypeDateTimeOrNull (below) keep hours, minutes and seconds.
                // CSDType2DbType follows the same split.
                case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                case DataTypes.enuSDTypeCodes.TypeDate:
                    return CSqlDate(vVal, database);
                case DataTypes.enuSDTypeCodes.TypeTime:
                    // Written as 'HH:mm:ss' in single quotes for every engine. For example,
                    // 09:05:30 gives '09:05:30'. A value that is not a date gives the unquoted
                    // keyword null.
                    if (DataHandlerBase.IsDate(vVal))
                    {
                        DateTime tyVal = Convert.ToDateTime(vVal);
                        return string.Format("'{0:00}:{1:00}:{2:00}'", tyVal.Hour, tyVal.Minute, tyVal.Second);
                    }
                    else
                    {
                        return "null";
                    }
                case DataTypes.enuSDTypeCodes.TypeDateTime:
                case DataTypes.enuSDTypeCodes.TypeDateTimeOrNull:
                    return CSqlDateTime(vVal, database);
                default:
                    // A byte array's default ToString text is System.Byte[]. On MySQL that text is
                    // turned into the SQL keyword NULL. Other engines get the value back unchanged
                    // and unquoted, so the caller must handle it.
                    if (database == DataHandlerExtensions.SupportedDatabases.MySQL)
                    {
                        return DataHandlerBase.CString(vVal).Replace("System.Byte[]", "NULL");
                    }
                    else
                    {
                        return vVal;
                    }
            }
        }
        /// <summary>
        /// Converts through DataHandlerBase.CDecimal, then replaces DataHandlerBase.SysDecimalSign
        /// with a dot. Under a comma sign, 12,5 therefore becomes 12.5. The result is unquoted. Any
        /// exception gives 0.
        /// </summary>
        public static string CSqlNum(this object vVal)
        {
            try
            {
                decimal dcRtn = DataHandlerBase.CDecimal(vVal);
                return dcRtn.ToString().Replace(DataHandlerBase.SysDecimalSign, ".");
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Maps a type code to the DbType used for command parameters. All four string codes,
        /// including the encrypted one, and any unlisted code become AnsiString.
        /// </summary>
        public static System.Data.DbType CSDType2DbType(DataTypes.enuSDTypeCodes iType)
        {
            switch (iType)
            {
                case DataTypes.enuSDTypeCodes.TypeBoolean:
                    return System.Data.DbType.Boolean;
                case DataTypes.enuSDTypeCodes.TypeInt16:
                    return System.Data.DbType.Int16;
                case DataTypes.enuSDTypeCodes.TypeInt32:
                    return System.Data.DbType.Int32;
                case DataTypes.enuSDTypeCodes.TypeInt64:
                    return System.Data.DbType.Int64;
                case DataTypes.enuSDTypeCodes.TypeSingle:
                    return System.Data.DbType.Single;
                case DataTypes.enuSDTypeCodes.TypeDouble:
                    return System.Data.DbType.Double;
                case DataTypes.enuSDTypeCodes.TypeDecimal:
                    return System.Data.DbType.Decimal;
                case DataTypes.enuSDTypeCodes.TypeDateTime:
                case DataTypes.enuSDTypeCodes.TypeDateTimeOrNull:
                    return System.Data.DbType.DateTime;
                case DataTypes.enuSDTypeCodes.TypeString:
                case DataTypes.enuSDTypeCodes.TypeMemo:
                case DataTypes.enuSDTypeCodes.TypeUCaseString:
                case DataTypes.enuSDTypeCodes.TypeEncryptedString:
                    return System.Data.DbType.AnsiString;
                case DataTypes.enuSDTypeCodes.TypeTime:
                    return System.Data.DbType.Time;
                case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                case DataTypes.enuSDTypeCodes.TypeDate:
                    return System.Data.DbType.Date;
                case DataTypes.enuSDTypeCodes.TypeObject:
                    return System.Data.DbType.Object;
                case DataTypes.enuSDTypeCodes.TypeUInt64:
                    return System.Data.DbType.UInt64;
                default:
                    return System.Data.DbType.AnsiString;
            }
        }

        /// <summary>
        /// Types not listed become 0. CInt2SDType maps 0, and any other number it does not list, to
        /// TypeObject.
        /// </summary>
        public static int CSDType2Int(DataTypes.enuSDTypeCodes iType)
        {
            // Must stay the exact inverse of CInt2SDType for every listed code. For example,
            // TypeDate gives 27 and 27 gives TypeDate. TypeObject is not listed and becomes 0, and
            // CInt2SDType turns 0 back into TypeObject.
            switch (iType)
            {
                case DataTypes.enuSDTypeCodes.TypeBoolean:
                    return 1;
                case DataTypes.enuSDTypeCodes.TypeInt16:
                    return 7;
                case DataTypes.enuSDTypeCodes.TypeInt32:
                    return 9;
                case DataTypes.enuSDTypeCodes.TypeInt64:
                    return 10;
                case DataTypes.enuSDTypeCodes.TypeSingle:
                    return 11;
                case DataTypes.enuSDTypeCodes.TypeDouble:
                    return 12;
                case DataTypes.enuSDTypeCodes.TypeDecimal:
                    return 13;
                case DataTypes.enuSDTypeCodes.TypeDateTime:
                    return 14;
                case DataTypes.enuSDTypeCodes.TypeString:
                    return 18;
                case DataTypes.enuSDTypeCodes.TypeUCaseString:
                    return 24;
                case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                    return 25;
                case DataTypes.enuSDTypeCodes.TypeTime:
                    return 26;
                case DataTypes.enuSDTypeCodes.TypeDate:
                    return 27;
                case DataTypes.enuSDTypeCodes.TypeMemo:
                    return 28;
                case DataTypes.enuSDTypeCodes.TypeDateTimeOrNull:
                    return 29;
                case DataTypes.enuSDTypeCodes.TypeEncryptedString:
                    return 36;
                case DataTypes.enuSDTypeCodes.TypeUInt64:
                    return 30;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reverses CSDType2Int. Adding a code to one method without the other breaks the round
        /// trip for that code.
        /// </summary>
        public static DataTypes.enuSDTypeCodes CInt2SDType(int iType)
        {
            switch (iType)
            {
                case 1:
                    return DataTypes.enuSDTypeCodes.TypeBoolean;
                case 7:
                    return DataTypes.enuSDTypeCodes.TypeInt16;
                case 9:
                    return DataTypes.enuSDTypeCodes.TypeInt32;
                case 10:
                    return DataTypes.enuSDTypeCodes.TypeInt64;
                case 11:
                    return DataTypes.enuSDTypeCodes.TypeSingle;
                case 12:
                    return DataTypes.enuSDTypeCodes.TypeDouble;
                case 13:
                    return DataTypes.enuSDTypeCodes.TypeDecimal;
                case 14:
                    return DataTypes.enuSDTypeCodes.TypeDateTime;
                case 18:
                    return DataTypes.enuSDTypeCodes.TypeString;
                case 24:
                    return DataTypes.enuSDTypeCodes.TypeUCaseString;
                case 25:
                    return DataTypes.enuSDTypeCodes.TypeDateOrNull;
                case 26:
                    return DataTypes.enuSDTypeCodes.TypeTime;
                case 27:
                    return DataTypes.enuSDTypeCodes.TypeDate;
                case 28:
                    return DataTypes.enuSDTypeCodes.TypeMemo;
                case 29:
                    return DataTypes.enuSDTypeCodes.TypeDateTimeOrNull;
                case 30:
                    return DataTypes.enuSDTypeCodes.TypeUInt64;
                case 36:
                    return DataTypes.enuSDTypeCodes.TypeEncryptedString;
                default:
                    return DataTypes.enuSDTypeCodes.TypeObject;
            }
        }

        /// <summary>
        /// Builds an IN clause from the distinct values of one column, taken through
        /// SDTableHelper.SelectDistinct. The leading space lets the result be appended straight
        /// after a field name. No rows gives an empty string instead of IN (), so the caller must
        /// check for that.
        /// </summary>
        public static string SqlInString(DataTable SourceTable, string FieldName)
        {
            string rtn = "";
            DataTable dt = SDTableHelper.SelectDistinct(SourceTable, FieldName);
            int rowCount = dt.Rows.Count;
            if (rowCount > 0) rtn = " IN (";
            for (int rowNo = 0; rowNo < rowCount; rowNo++)
            {
                if (rowNo > 0) rtn += ",";
                // The column's .NET type is mapped to a type code through
                // DataHandlerBase.CSystem2SDType. The value is then formatted with Access rules by
                // the two-argument CSqlVal.
                rtn += CSqlVal(dt.Rows[rowNo][FieldName], DataHandlerBase.CSystem2SDType(dt.Columns[FieldName].DataType));
            }
            // The closing parenthesis is added only when the opening text was written, which
            // happens only when there was at least one row.
            if (!string.IsNullOrEmpty(rtn)) rtn += ")";
            return rtn;
        }

        /// <summary>
        /// Integers are appended without quotes. For example, 3 and 5 give IN (3,5) with a leading
        /// space, and an empty list gives an empty string. A null list throws at Count.
        /// </summary>
        public static string SqlInString(List<int> lstIds)
        {
            string rtn = "";
            int rowCount = lstIds.Count;
            if (rowCount > 0)
                rtn = " IN (";
            for (int i = 0; i < rowCount; i++)
            {
                if (i > 0) rtn += ",";
                rtn += lstIds[i];
            }
            if (!string.IsNullOrEmpty(rtn)) rtn += ")";
            return rtn;
        }

        /// <summary>
        /// Each item is quoted through CSqlVal with Access rules. For example, a and O'x give IN
        /// ('a','O''x') with a leading space. An empty list gives an empty string.
        /// </summary>
        public static string SqlInString(List<string> lstIds)
        {
            string rtn = "";
            int rowCount = lstIds.Count;
            if (rowCount > 0)
                rtn = " IN (";
            for (int i = 0; i < rowCount; i++)
            {
                if (i > 0) rtn += ",";
                rtn += CSqlVal(lstIds[i], DataTypes.enuSDTypeCodes.TypeString);
            }
            if (!string.IsNullOrEmpty(rtn)) rtn += ")";
            return rtn;
        }
    }

    /// <summary>
    /// A plain class of static helpers. Its methods take the reader as an ordinary first parameter,
    /// not as extension methods.
    /// </summary>
    public class IDataReaderExtensions
    {
        /// <summary>
        /// Returns true when reading the value at columnIndex succeeds and is not null. A DBNull
        /// value is not null, so a present column holding DBNull still returns true. Any exception
        /// from the lookup gives false.
        /// </summary>
        public static bool ContainsColumn(System.Data.IDataReader reader, int columnIndex)
        {
            try
            {
                return reader[columnIndex] != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same test by column name. An unknown name throws inside the lookup and is turned into
        /// false.
        /// </summary>
        public static bool ContainsColumn(System.Data.IDataReader reader, string columnName)
        {
            try
            {
                return reader[columnName] != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike ContainsColumn, there is no try block here. GetOrdinal's exception for an unknown
        /// name reaches the caller.
        /// </summary>
        public static bool IsDBNull(System.Data.IDataReader reader, string name)
        {
            return reader.IsDBNull(reader.GetOrdinal(name));
        }
        /// <summary>
        /// DataTable.Load reads the reader's current result set into a new table and consumes those
        /// rows. The reader cannot supply them again afterwards.
        /// </summary>
        public static DataTable ToDataTable(System.Data.IDataReader reader)
        {
            var dataTable = new DataTable();
            dataTable.Load(reader);
            return dataTable;
        }
    }
}
