/*
 * Turns MCP function definitions, each an SQL query with input parameters and return fields, into
 * the pieces the server needs. GetDbTypeFromString maps schema type names to DbType; the
 * Is*Function checks delegate query classification to SqlFunctionHelpers; ExtractInputParameters
 * and ExtractReturnFields read the query text and match names against table metadata to fill a
 * function's parameters and fields. ReplaceFunctionParameters inlines values as SQL literals,
 * while GetFunctionCSharpCode emits C# source for a tool method that runs the query through
 * ConnectionHelper with bound command parameters, using DbTypeToCSharpType and GetCastMethod for
 * types and conversions.
 */
using System.Data; 
using System.Text;
using System.Text.RegularExpressions;
using RaltaVik.Mcp;
using ZallaFen;
using ZallaFen.DBConnection;
using LanveLin;

namespace RaltaVik.Helpers
{
    public class McpFunctionHelper
    {
        public static DbType GetDbTypeFromString(string typeName)
        {
            // Matching is case-insensitive on .NET-style names, e.g. "INT32" gives Int32 and
            // "timespan" gives Time; any unlisted name throws ArgumentException, which also aborts
            // the Extract methods when a column has such a data type.
            return typeName.ToLowerInvariant() switch
            {
                "guid" => DbType.Guid,
                "string" => DbType.String,
                "boolean" => DbType.Boolean,
                "date" => DbType.Date,
                "datetime" => DbType.DateTime,
                "decimal" => DbType.Decimal,
                "double" => DbType.Double,
                "single" => DbType.Single,
                "currency" => DbType.Currency,
                "int16" => DbType.Int16,
                "int32" => DbType.Int32,
                "int64" => DbType.Int64,
                "uint16" => DbType.UInt16,
                "uint32" => DbType.UInt32,
                "uint64" => DbType.UInt64,
                "sbyte" => DbType.SByte,
                "byte" => DbType.Byte,
                "timespan" => DbType.Time,
                "byte[]" => DbType.Binary,
                "datetimeoffset" => DbType.DateTimeOffset,
                _ => throw new ArgumentException($"Unknown type: {typeName}")
            };
        }

        public static bool IsINSERTFunction(McpFunction function)
        {
            // A null function throws, while an empty query is reported as false rather than
            // classified.
            ArgumentNullException.ThrowIfNull(function, nameof(function));
            if (string.IsNullOrEmpty(function.SqlQuery))
                return false;
            return SqlFunctionHelpers.IsINSERTFunction(function.SqlQuery);
        }

        public static bool IsSELECTFunction(McpFunction function)
        {
            ArgumentNullException.ThrowIfNull(function, nameof(function));
            if (string.IsNullOrEmpty(function.SqlQuery))
                return false;
            return SqlFunctionHelpers.IsSELECTFunction(function.SqlQuery);
        }

        public static bool IsUPDATEFunction(McpFunction function)
        {
            // Unlike the other checks, this one also mutates the function, replacing a null
            // InputParameters with an empty collection.
            function.InputParameters = function.InputParameters ?? new BulkObservableCollection<McpFunctionParameter>();
            ArgumentNullException.ThrowIfNull(function, nameof(function));
            if (string.IsNullOrEmpty(function.SqlQuery))
                return false;
            return SqlFunctionHelpers.IsUPDATEFunction(function.SqlQuery);
        }

        /// <summary>
        /// Produces SQL with values written in as literals rather than bound parameters; each value
        /// is formatted by its DbType through the CSql* helpers for the connection's database type,
        /// and parameters are substituted one after another in collection order.
        /// </summary>
        public static string ReplaceFunctionParameters(string sql, BulkObservableCollection<McpFunctionParameter> inputParameters, McpDBConnection connection)
        {
            ArgumentNullException.ThrowIfNull(sql, nameof(sql));
            ArgumentNullException.ThrowIfNull(inputParameters, nameof(inputParameters));
            ArgumentNullException.ThrowIfNull(connection, nameof(connection));

            foreach (var param in inputParameters)
            {
                string pv = param.Value;
                string paramValue;
                switch (param.Type)
                {
                    case DbType.Guid:
                        // Single quotes are stripped from GUID text before it is quoted as a
                        // string literal.
                        paramValue = pv.Replace("'", "").CSqlString(connection.DatabaseType);
                        break;
                    case DbType.String:
                    case DbType.AnsiString:
                    case DbType.StringFixedLength:
                    case DbType.AnsiStringFixedLength:
                        paramValue = pv.CSqlString(connection.DatabaseType);
                        break;
                    case DbType.Boolean:
                        // When CSqlBool yields null, the literal NULL is written.
                        paramValue = pv.CSqlBool(connection.DatabaseType)?.ToString() ?? "NULL";
                        break;
                    case DbType.Date:
                    case DbType.DateTime:
                    case DbType.DateTimeOffset:
                        paramValue = pv.CSqlDateTime(connection.DatabaseType);
                        break;
                    case DbType.Int16:
                    case DbType.Int32:
                    case DbType.Int64:
                    case DbType.UInt16:
                    case DbType.UInt32:
                    case DbType.UInt64:
                    case DbType.Decimal:
                    case DbType.Double:
                    case DbType.Single:
                    case DbType.Currency:
                        // All numeric types share one formatter that takes no database type.
                        paramValue = pv.CSqlNum();
                        break;
                    default:
                        paramValue = Convert.ToString(pv, System.Globalization.CultureInfo.InvariantCulture).CSqlString(connection.DatabaseType);
                        break;
                }
                // The trailing \b keeps @Id from matching inside @IdParent; the MatchEvaluator
                // returns the value verbatim, so $ sequences in it are not read as substitution
                // patterns as they would be in a replacement string.
                sql = Regex.Replace(sql, "@" + Regex.Escape(param.Name) + @"\b", m => paramValue);
            }

            return sql;
        }

        public static string ReplaceFunctionParameters(McpFunction function, McpDBConnection connection)
        {
            ArgumentNullException.ThrowIfNull(function, nameof(function));
            ArgumentNullException.ThrowIfNull(connection, nameof(connection));
            return ReplaceFunctionParameters(function.SqlQuery, function.InputParameters, connection);
        }

        public static string GetFunctionReturnFields(McpFunction function)
        {
            ArgumentNullException.ThrowIfNull(function, nameof(function));
            if (function.ReturnFields == null || !function.ReturnFields.Any())
                return string.Empty;
            // Yields text like "Id Int32, Name String", using the DbType enum name; empty when
            // there are no fields.
            return string.Join(", ", function.ReturnFields.Select(f => $"{f.Name} {f.Type}"));
        }

        public static string GetFunctionInputParameters(McpFunction function)
        {
            ArgumentNullException.ThrowIfNull(function, nameof(function));
            if (function.InputParameters == null || !function.InputParameters.Any())
                return string.Empty;
            return string.Join(", ", function.InputParameters.Select(p => $"{p.Name} {p.Type}"));
        }

        public static BulkObservableCollection<McpFunctionParameter> ExtractInputParameters(McpFunction function, List<DbTable> tables)
        {
            ArgumentNullException.ThrowIfNull(function, nameof(function));
            var parameters = new BulkObservableCollection<McpFunctionParameter>();
            if (!string.IsNullOrEmpty(function.SqlQuery))
            {
                var tableNames = SqlFunctionHelpers.ExtractTablesFromSqlQuery(function.SqlQuery);
                var regexInput = new Regex(@"@(\w+)");
                var matchCollection = regexInput.Matches(function.SqlQuery);
                if (matchCollection.Count > 0)
                {
                    parameters = new BulkObservableCollection<McpFunctionParameter>();
                    foreach (Match match in matchCollection)
                    {
                        var name = match.Groups[1].Value;
                        // Only names already added are skipped, so an unresolved name is retried
                        // at each occurrence, with the same result since the field regex scans the
                        // whole query.
                        if (parameters.Any(p => p.Name == name))
                            continue;
                        // Looks for a column, optionally alias-qualified, then an operator, then
                        // @name, capturing the column in group 2; "WHERE o.Status <> @Status"
                        // yields Status and "Id IN (@Id)" also matches; only the first such
                        // comparison in the query is used.
                        var regexField = new Regex($@"(?:^|\s|,|\()\s*(?:(\w+)\.)?(\w+)\s*(?:=|<>|!=|<=|>=|<|>|IN\s*\(|LIKE)\s*@{name}(?:\s|,|$|\))", RegexOptions.IgnoreCase);
                        var fieldMatch = regexField.Match(function.SqlQuery);

                        if (fieldMatch.Success)
                        {
                            var fieldName = fieldMatch.Groups[2].Value;
                            // Picks the first column, across all tables, whose name matches
                            // case-insensitively and whose table is named in the query; the alias
                            // from group 1 is ignored, so when two referenced tables share a
                            // column name the one earlier in the list wins.
                            var column = tables.SelectMany(t => t.Columns)
                                .FirstOrDefault(c => c.ColumnName.Equals(fieldName, StringComparison.OrdinalIgnoreCase) &&
                                                    tableNames.Any(tableName => tables.Any(table => table.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase) && table.Columns.Contains(c))));

                            if (column != null)
                            {
                                parameters.Add(new McpFunctionParameter
                                {
                                    Name = name,
                                    Type = GetDbTypeFromString(column.DataType),
                                    IsInput = true,
                                    Value = string.Empty
                                });
                            }
                                
                        }
                    }
                }
            }
            return parameters;
        }

        /// <summary>
        /// Unlike ExtractInputParameters, this returns null, not an empty collection, when the
        /// query is empty or has no SELECT … FROM.
        /// </summary>
        public static BulkObservableCollection<McpFunctionParameter> ExtractReturnFields(McpFunction function, List<DbTable> tables)
        {
            ArgumentNullException.ThrowIfNull(function, nameof(function));
            BulkObservableCollection<McpFunctionParameter> returnFields = null;
            if (!string.IsNullOrEmpty(function.SqlQuery))
            {
                var tableNames = SqlFunctionHelpers.ExtractTablesFromSqlQuery(function.SqlQuery);
                // The lazy field group stops at the first FROM preceded by whitespace, and without
                // RegexOptions.Singleline the dot does not cross line breaks, so a field list
                // spanning lines gives no match.
                var regexSelect = new Regex(@"SELECT\s+(?<fields>.+?)\s+FROM", RegexOptions.IgnoreCase);
                var matchSelect = regexSelect.Match(function.SqlQuery);

                if (matchSelect.Success)
                {
                    returnFields = new BulkObservableCollection<McpFunctionParameter>();
                    // Splitting on commas and comparing each trimmed text to a column name keeps
                    // only bare column names: in "SELECT Id, t.Name, COUNT(*) AS N FROM T t" only
                    // Id can be kept.
                    var fields = matchSelect.Groups["fields"].Value.Split(',').Select(f => f.Trim()).ToList();
                    foreach (var field in fields)
                    {
                        var column = tables.SelectMany(t => t.Columns)
                            .FirstOrDefault(c => c.ColumnName.Equals(field, StringComparison.OrdinalIgnoreCase) &&
                                                tableNames.Any(tableName => tables.Any(table => table.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase) && table.Columns.Contains(c))));

                        if (column != null)
                        {
                            returnFields.Add(new McpFunctionParameter
                            {
                                Name = field,
                                Type = GetDbTypeFromString(column.DataType),
                                IsInput = false,
                                Value = string.Empty
                            });
                        }
                    }
                }
            }
            return returnFields;
        }

        /// <summary>
        /// Builds the text of one static tool method with its attributes and, for several return
        /// fields, a companion class; spaces in ToolName become underscores. "Get Orders" returning
        /// Id Int32 and Total Decimal yields class Get_Orders_ReturnFields with int Id and decimal
        /// Total and a method returning List&lt;Get_Orders_ReturnFields&gt;; a single field returns
        /// its mapped type and none returns void. InputParameters and SqlQuery must be non-null.
        /// </summary>
        public static string GetFunctionCSharpCode(McpFunction function,McpDBConnection connection)
        {
            StringBuilder functionCode = new StringBuilder();
            var toolName = function.ToolName.Replace(" ", "_");

            //RETURN TYPES
            string sReturn = "void";
            if (function.ReturnFields?.Count > 0)
            {
                if (function.ReturnFields?.Count == 1) // AN UNIQUE FIELD RETURNED :
                {
                    sReturn = DbTypeToCSharpType(function.ReturnFields.First().Type);
                }
                else
                {
                    functionCode.AppendLine($"    public class {toolName}_ReturnFields");
                    functionCode.AppendLine("    {");
                    foreach (var param in function.ReturnFields)
                    {
                        functionCode.AppendLine($"        public {DbTypeToCSharpType(param.Type)} {param.Name} {{ get; set; }}");
                    }
                    functionCode.AppendLine("    }");
                    functionCode.AppendLine("");
                    sReturn = $"List<{toolName}_ReturnFields>";
                }
            }
            functionCode.AppendLine($"    [McpServerTool(Name = \"{toolName}\")]");
            // Quotes are doubled because the description is emitted inside a verbatim string; a
            // null description gives an empty one.
            functionCode.AppendLine($"    [Description(@\"{function.Description?.Replace("\"", "\"\"")}\")]");

            //INPUT PARAMETERS
            string sInputParameters = string.Join(", ", function.InputParameters.Select(p => $"{DbTypeToCSharpType(p.Type)} {p.Name}"));
            functionCode.AppendLine($"    public static {sReturn} {toolName} ({sInputParameters})");
            functionCode.AppendLine("    {");
            // Starting from default means the generated method returns null or zero when no
            // connection is available.
            if (function.ReturnFields?.Count > 0)
			    functionCode.AppendLine($"        {sReturn} sReturn = default({sReturn});");

            functionCode.AppendLine("        if (ConnectionHelper.Instance.Connection != null)");
            functionCode.AppendLine("        {");
            // The query is embedded as a verbatim literal, so only double quotes need doubling;
            // values are bound through command parameters, not inlined as in
            // ReplaceFunctionParameters.
            string sql = function.SqlQuery.Replace("\"","\"\"");
            functionCode.AppendLine($"            string sSql = @\"{sql}\";");
            functionCode.AppendLine("            IDbCommand command = ConnectionHelper.Instance.Connection.CreateCommand();");
            functionCode.AppendLine("            command.CommandText = sSql;");
            functionCode.AppendLine("");
            foreach (var param in function.InputParameters)
            {
                // A plain substring test, unlike the word-boundary match in
                // ReplaceFunctionParameters; parameters not mentioned in the query stay as method
                // arguments but are not bound.
                if (function.SqlQuery.Contains($"@{param.Name}"))
                {
                    functionCode.AppendLine($"            var p_{param.Name} = command.CreateParameter();");
                    functionCode.AppendLine($"            p_{param.Name}.ParameterName = \"@{param.Name}\";");
                    // The enum name is emitted, e.g. DbType.Int32, and the C# argument of the same
                    // name supplies the value.
                    functionCode.AppendLine($"            p_{param.Name}.DbType = DbType.{param.Type};");
                    functionCode.AppendLine($"            p_{param.Name}.Value = {param.Name};");
                    functionCode.AppendLine($"            command.Parameters.Add(p_{param.Name});");
                    functionCode.AppendLine("");
                }
            }

            if (function.ReturnFields?.Count > 0)
            {
                if (function.ReturnFields.Count == 1) // Univical field
                {
                    var field = function.ReturnFields.First();
                    // A single field is read with ExecuteScalar and converted by the matching
                    // DataHandlerBase method; types without one, such as Guid or Binary, fall back
                    // to a direct cast.
                    string castMethod = GetCastMethod(field.Type);
                    if (!string.IsNullOrEmpty(castMethod))
                    {
                        functionCode.AppendLine($"            sReturn = DataHandlerBase.{castMethod}(command.ExecuteScalar());");
                    }
                    else
                    {
                        functionCode.AppendLine($"            sReturn = ({DbTypeToCSharpType(field.Type)})command.ExecuteScalar();");
                    }
                }
                else
                {
                    functionCode.AppendLine($"            sReturn = new List<{toolName}_ReturnFields>();");
                    functionCode.AppendLine("            using (var reader = command.ExecuteReader())");
                    functionCode.AppendLine("            {");
                    functionCode.AppendLine("                while (reader.Read())");
                    functionCode.AppendLine("                {");
                    functionCode.AppendLine($"                    var item = new {toolName}_ReturnFields();");
                    // Columns are read by ordinal, so ReturnFields must be in the same order as
                    // the columns the query returns.
                    for (int i = 0; i < function.ReturnFields.Count; i++)
                    {
                        var param = function.ReturnFields[i];
                        string castMethod = GetCastMethod(param.Type);
                        if (!string.IsNullOrEmpty(castMethod))
                        {
                            functionCode.AppendLine($"                    item.{param.Name} = DataHandlerBase.{castMethod}(reader[{i}]);");
                        }
                        else
                        {
                            functionCode.AppendLine($"                    item.{param.Name} = ({DbTypeToCSharpType(param.Type)})reader[{i}];");
                        }
                    }
                    functionCode.AppendLine("                    sReturn.Add(item);");
                    functionCode.AppendLine("                }");
                    functionCode.AppendLine("            }");
                }
            }
            else
            {
                // With no return fields the query is run only for its effect and the method
                // returns void.
                functionCode.AppendLine("            command.ExecuteNonQuery();");
            }
            functionCode.AppendLine("        }");
            functionCode.AppendLine("");
            if (function.ReturnFields?.Count > 0)
            {
                functionCode.AppendLine("        return sReturn;");
            }
            else
            {
                functionCode.AppendLine("        return;");
            }
            functionCode.AppendLine("    }");

            return functionCode.ToString();
        }

        /// <summary>
        /// Both Int16 and Int32 map to int; unsigned, Time and other unlisted types become object,
        /// which GetCastMethod also leaves without a conversion.
        /// </summary>
        private static string DbTypeToCSharpType(DbType dbType)
        {
            switch (dbType)
            {
                case DbType.String:
                case DbType.AnsiString:
                case DbType.StringFixedLength:
                case DbType.AnsiStringFixedLength:
                    return "string";
                case DbType.Int16:
                case DbType.Int32:
                    return "int";
                case DbType.Int64:
                    return "long";
                case DbType.Boolean:
                    return "bool";
                case DbType.DateTime:
                case DbType.DateTime2:
                case DbType.DateTimeOffset:
                case DbType.Date:
                    return "DateTime";
                case DbType.Decimal:
                case DbType.Currency:
                    return "decimal";
                case DbType.Double:
                    return "double";
                case DbType.Single:
                    return "float";
                case DbType.Binary:
                    return "byte[]";
                case DbType.Guid:
                    return "Guid";
                default:
                    return "object";
            }
        }

        /// <summary>
        /// Names a DataHandlerBase conversion whose result must match DbTypeToCSharpType for the
        /// same DbType; an empty result tells the generator to emit a direct cast instead.
        /// </summary>
        private static string GetCastMethod(DbType dbType)
        {
            switch (dbType)
            {
                case DbType.String:
                case DbType.AnsiString:
                case DbType.StringFixedLength:
                case DbType.AnsiStringFixedLength:
                    return "CString";
                case DbType.Int16:
                case DbType.Int32:
                    return "CInt";
                case DbType.Int64:
                    return "CLong";
                case DbType.Boolean:
                    return "CBoolean";
                case DbType.DateTime:
                case DbType.DateTime2:
                case DbType.DateTimeOffset:
                case DbType.Date:
                    return "CDate";
                case DbType.Decimal:
                case DbType.Currency:
                    return "CDecimal";
                case DbType.Double:
                    return "CDouble";
                case DbType.Single:
                    return "CFloat";
                default:
                    return string.Empty;
            }
        }
    }
}
