using System.Text.RegularExpressions;

namespace LanveLin
{
    /// <summary>
    /// SQL word lists (keywords and functions), statement classification and table extraction
    /// for the SQL editor and the MCP function helpers.
    /// </summary>
    public static class SqlFunctionHelpers
    {
        #region Word lists

        /// <summary>
        /// SQL keywords (upper case; lookups ignore case).
        /// </summary>
        public static HashSet<string> SqlKeywords { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "GROUP BY", "HAVING", "ORDER BY", "AS", "DISTINCT", "JOIN", "LEFT JOIN", "RIGHT JOIN", "INNER JOIN", "OUTER JOIN", "ON",
            "INSERT", "INTO", "VALUES", "UPDATE", "SET", "DELETE",
            "CREATE", "ALTER", "DROP", "TABLE", "DATABASE", "INDEX", "VIEW", "PROCEDURE", "FUNCTION", "TRIGGER", "TRUNCATE",
            "COMMIT", "ROLLBACK", "SAVEPOINT", "GRANT", "REVOKE",
            "ALL", "AND", "ANY", "BETWEEN", "CASE", "WHEN", "THEN", "ELSE", "END", "EXISTS", "IN", "LIKE", "NOT", "NULL", "OR", "IS", "UNION",
            "PRIMARY KEY", "FOREIGN KEY", "UNIQUE", "CHECK", "DEFAULT", "CONSTRAINT",
            "TOP", "LIMIT", "EXEC", "EXECUTE", "GROUP", "ORDER", "BY", "LEFT", "RIGHT", "INNER", "OUTER", "ASC", "DESC"
        };

        /// <summary>
        /// Aggregate functions.
        /// </summary>
        public static List<string> SqlFunctions_Aggregat { get; } = new List<string> { "COUNT", "SUM", "AVG", "MIN", "MAX" };

        /// <summary>
        /// String functions.
        /// </summary>
        public static List<string> SqlFunctions_String { get; } = new List<string>
        {
            "SUBSTRING", "LEFT", "RIGHT", "LEN", "LENGTH", "UPPER", "LOWER", "LTRIM", "RTRIM", "TRIM", "REPLACE", "CHARINDEX", "CONCAT"
        };

        /// <summary>
        /// Date functions.
        /// </summary>
        public static List<string> SqlFunctions_Date { get; } = new List<string>
        {
            "DATEADD", "DATEDIFF", "DATEPART", "GETDATE", "YEAR", "MONTH", "DAY"
        };

        /// <summary>
        /// All SQL functions (upper case; lookups ignore case).
        /// </summary>
        public static HashSet<string> SqlFunctions { get; } = new HashSet<string>(
            SqlFunctions_Aggregat.Concat(SqlFunctions_String).Concat(SqlFunctions_Date)
                .Concat(new[] { "ABS", "CEILING", "FLOOR", "POWER", "ROUND", "SQRT", "CAST", "CONVERT", "COALESCE", "ISNULL", "NULLIF", "CASE" }),
            StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Statement classification

        /// <summary>
        /// True if the statement is a SELECT.
        /// </summary>
        public static bool IsSELECTFunction(string sql) => FirstKeyword(sql) == "SELECT";

        /// <summary>
        /// True if the statement is an INSERT.
        /// </summary>
        public static bool IsINSERTFunction(string sql) => FirstKeyword(sql) == "INSERT";

        /// <summary>
        /// True if the statement is an UPDATE.
        /// </summary>
        public static bool IsUPDATEFunction(string sql) => FirstKeyword(sql) == "UPDATE";

        // first word of the statement, after leading whitespace and comments, upper case
        private static string FirstKeyword(string sql)
        {
            var text = Regex.Replace(sql ?? "", @"^(\s|--[^\n]*(\n|$)|/\*.*?\*/)*", "", RegexOptions.Singleline);
            return Regex.Match(text, @"^\w+").Value.ToUpperInvariant();
        }

        #endregion

        #region Tables

        /// <summary>
        /// Returns the table names a query uses (after FROM, JOIN, UPDATE and INTO), without schema,
        /// brackets, quotes and aliases; each name once.
        /// </summary>
        public static List<string> ExtractTablesFromSqlQuery(string sql)
        {
            var tables = new List<string>();
            if (string.IsNullOrEmpty(sql))
                return tables;

            const string name = @"[\w\.\[\]""`]+";
            var regex = new Regex($@"\b(?:FROM|JOIN|UPDATE|INTO)\s+(?<t>{name})(?=(?:\s+(?:AS\s+)?\w+)?(?:\s*,\s*(?<t>{name})(?:\s+(?:AS\s+)?\w+)?)*)", RegexOptions.IgnoreCase);
            foreach (Match match in regex.Matches(sql))
            {
                foreach (Capture capture in match.Groups["t"].Captures)
                {
                    var table = capture.Value.Split('.').Last().Trim('[', ']', '"', '`');
                    if (table.Length > 0 && !tables.Contains(table, StringComparer.OrdinalIgnoreCase))
                        tables.Add(table);
                }
            }
            return tables;
        }

        #endregion
    }
}
