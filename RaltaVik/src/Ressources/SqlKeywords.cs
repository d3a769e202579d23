using System;
using System.Collections.Generic;

namespace RaltaVik.Ressources
{
    /// <summary>
    /// Provides a list of SQL keywords categorized by their functionality.
    /// This class is used to retrieve SQL keywords grouped in DQL, DML, DDL, TCL, DCL, Operators, Functions, Constraints, Others, or all together.
    /// </summary>
    public sealed class SqlKeywords
    {
        /// <summary>
        /// All fills this once by copying the category lists, so later edits to a category list do
        /// not reach it.
        /// </summary>
        private List<string>? _all = null;

        private List<string>? _DQL = null;

        private List<string>? _DML = null;
        
        private List<string>? _DDL = null;

        private List<string>? _TCL = null;

        private List<string>? _DCL = null;

        private List<string>? _Operators = null;

        private List<string>? _Functions = null; 
        
        private List<string>? _Constraints= null;

        private List<string>? _Others = null;

        /// <summary>
        /// Lazy creates the single instance on first access to Instance, and the private
        /// constructor keeps other code from making a second one.
        /// </summary>
        private static readonly Lazy<SqlKeywords> _instance = new Lazy<SqlKeywords>(() => new SqlKeywords());

        public static SqlKeywords Instance => _instance.Value;

        private SqlKeywords() { }

        /// <summary>
        /// Returns a list of common SQL keywords used for querying data.
        /// This includes keywords like SELECT, FROM, WHERE, GROUP BY, JOIN, etc.
        /// </summary>
        public List<string>? DQL
        {
            // Though the property is typed nullable, this getter and the other category getters
            // never return null.
            get
            {
                // Each getter builds its list on first read and then returns that same mutable
                // list, so one caller's edits are seen by every other caller.
                if (_DQL is null) 
                {
                    // Entries are uppercase and some are two-word phrases such as GROUP BY, so a
                    // case-sensitive lookup of a single lowercase token will not find them.
                    _DQL = new List<string>
                    {
                        "SELECT", "FROM", "WHERE", "GROUP BY", "HAVING", "ORDER BY", "AS", "DISTINCT", "JOIN", "LEFT JOIN", "RIGHT JOIN", "INNER JOIN", "OUTER JOIN", "ON"
                    };
                }
                return _DQL;
            }
        }

        /// <summary>
        /// Returns a list of SQL keywords used for data manipulation.
        /// This includes keywords like INSERT, UPDATE, DELETE, etc.
        /// </summary>
        public List<string>? DML
        {
            get
            {
                if (_DML == null) 
                {
                    _DML = new List<string>
                    {
                        "INSERT", "INTO", "VALUES", "UPDATE", "SET", "DELETE"
                    };
                }
                return _DML;
            }
        }

        /// <summary>
        /// Returns a list of SQL keywords used for data definition.
        /// This includes keywords like CREATE, ALTER, DROP, etc.
        /// </summary>
        public List<string>? DDL
        {
            get
            {
                if (_DDL == null)
                {
                    _DDL = new List<string>
                    {
                        "CREATE", "ALTER", "DROP", "TABLE", "DATABASE", "INDEX", "VIEW", "PROCEDURE", "FUNCTION", "TRIGGER", "TRUNCATE"
                    };
                }
                return _DDL;
            }
        }

        /// <summary>
        /// Returns a list of SQL keywords used for transaction control.
        /// This includes keywords like COMMIT, ROLLBACK, etc.
        /// </summary>
        public List<string>? TCL
        {
            get
            {
                if (_TCL == null)
                {
                    _TCL = new List<string>
                    {
                        "COMMIT", "ROLLBACK", "SAVEPOINT"
                    };
                }
                return _TCL;
            }
        }

        /// <summary>
        /// Returns a list of SQL keywords used for data control.
        /// This includes keywords like GRANT and REVOKE.
        /// </summary>
        public List<string>? DCL
        {
            get
            {
                if (_DCL == null)
                {
                    _DCL = new List<string>
                    {
                        "GRANT", "REVOKE"
                    };
                }
                return _DCL;
            }
        }

        /// <summary>
        /// Returns a list of SQL operators used in SQL queries.
        /// This includes operators like AND, OR, NOT, etc.
        /// </summary>
        public List<string>? Operators
        {
            get
            {
                if (_Operators == null)
                {
                    _Operators = new List<string>
                    {
                        "ALL", "AND", "ANY", "BETWEEN", "CASE", "WHEN", "THEN", "ELSE", "END", "EXISTS", "IN", "LIKE", "NOT", "NULL", "OR", "IS NULL", "IS NOT NULL", "UNION", "UNION ALL"
                    };
                }
                return _Operators;
            }
        }

        /// <summary>
        /// Returns a list of common SQL functions.
        /// This includes functions like ABS, ROUND, CEIL, etc.
        /// </summary>
        public List<string>? Functions
        {
            get
            {
                if (_Functions == null)
                {
                    _Functions = new List<string>
                    {
                        "ABS", "ACOS", "ASIN", "ATAN", "CEIL", "CEILING", "COS", "EXP", "FLOOR", "LN", "LOG", "MOD", "POWER", "ROUND", "SIGN", "SIN", "SQRT", "TAN"
                    };
                }
                return _Functions;
            }
        }

        /// <summary>
        /// Returns a list of SQL constraints used to enforce rules on data in tables.
        /// This includes constraints like PRIMARY KEY, FOREIGN KEY, etc.
        /// </summary>
        public List<string>? Constraints
        {
            get
            {
                if (_Constraints == null)
                {
                    _Constraints = new List<string>
                    {
                        "PRIMARY KEY", "FOREIGN KEY", "UNIQUE", "CHECK", "DEFAULT", "CONSTRAINT"
                    };
                }
                return _Constraints;
            }
        }

        /// <summary>
        /// Returns a list of SQL keywords that do not fit into other categories.
        /// This includes keywords like TOP, LIMIT, etc.
        /// </summary>
        public List<string>? Others
        {
            get
            {
                if (_Others == null)
                {
                    _Others = new List<string>
                    {
                        "TOP", "LIMIT", "EXEC", "EXECUTE"
                    };
                }
                return _Others;
            }
        }

        /// <summary>
        /// Returns a list of all SQL keywords, including DQL, DML, DDL, TCL, DCL, Operators, Functions, Constraints, and Others.
        /// </summary>
        public List<string>? All
        {
            // Here, the list of all SQL keywords is assembled.
            get
            {
                // The list is built on the first read only, and later reads return the same list
                // unchanged.
                if (_all == null)
                {
                    // The result follows the order of the calls below. No string occurs in two
                    // categories, so it holds 14+6+11+3+2+19+18+6+4 = 83 entries without
                    // duplicates.
                    _all = new List<string>();
                    // Reading the properties rather than the fields makes sure each category list
                    // exists first. A still-null field passed to AddRange would throw
                    // ArgumentNullException.
                    _all.AddRange(DQL);
                    _all.AddRange(DML);
                    _all.AddRange(DDL);
                    _all.AddRange(TCL);
                    _all.AddRange(DCL);
                    _all.AddRange(Operators);
                    _all.AddRange(Functions);
                    _all.AddRange(Constraints);
                    _all.AddRange(Others);
                }
                return _all;
            }
        }
    }
}
