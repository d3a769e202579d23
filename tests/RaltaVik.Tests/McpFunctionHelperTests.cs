/*
 * Checks how the function helper derives typed parameters and return fields from SQL text and a
 * table schema. It also checks how parameter values are inlined as SQL literals for each database
 * type, and what C# is written for a tool. Schema gives two tables whose column types are .NET
 * type names, so tests can show that only columns of tables named in the query count.
 */
using System.Data;
using RaltaVik.Helpers;
using RaltaVik.Mcp;
using ZallaFen.DBConnection;
using static ZallaFen.DataHandlerExtensions;

namespace RaltaVik.Tests
{
    public class McpFunctionHelperTests
    {
        private static List<DbTable> Schema() => new List<DbTable>
        {
            new DbTable { TableName = "Products", Columns = new List<DbColumn>
            {
                new DbColumn { ColumnName = "Id", DataType = "Int64" },
                new DbColumn { ColumnName = "Name", DataType = "String" },
                new DbColumn { ColumnName = "Price", DataType = "Decimal" },
            } },
            new DbTable { TableName = "Customers", Columns = new List<DbColumn>
            {
                new DbColumn { ColumnName = "Born", DataType = "DateTime" },
            } },
        };

        /// <summary>
        /// The value is always given as text, even for numbers, dates and booleans.
        /// </summary>
        private static McpFunctionParameter P(string name, DbType type, string value) => new McpFunctionParameter { Name = name, Type = type, Value = value };

        [Fact]
        public void ExtractInputParameters_TypesEachParameterByTheColumnItIsComparedWith()
        {
            // The alias p resolves p.Id to Products.Id, and LIKE counts as a comparison just like
            // =; parameters come out in the order they appear.
            var f = new McpFunction { SqlQuery = "SELECT Name, Price FROM Products p WHERE p.Id = @id AND Name LIKE @name" };
            var ps = McpFunctionHelper.ExtractInputParameters(f, Schema());
            Assert.Equal(new[] { "id:Int64", "name:String" }, ps.Select(p => $"{p.Name}:{p.Type}"));
            Assert.All(ps, p => Assert.True(p.IsInput));
        }

        [Fact]
        public void ExtractInputParameters_SkipsColumnsOfTablesTheQueryDoesNotUse()
        {
            var f = new McpFunction { SqlQuery = "SELECT Name FROM Products WHERE Born = @born" };
            // Born belongs to Customers, which the query does not use, so @born gets no type and
            // is left out; a function without SQL also yields an empty list, not null.
            Assert.Empty(McpFunctionHelper.ExtractInputParameters(f, Schema()));
            Assert.Empty(McpFunctionHelper.ExtractInputParameters(new McpFunction(), Schema()));
        }

        [Fact]
        public void ExtractInputParameters_FindsParametersComparedWithEveryOperator()
        {
            // Covers >, <= written without spaces, <> and !=, each taking the type of the column
            // on its left.
            var f = new McpFunction { SqlQuery = "SELECT Name FROM Products WHERE Price > @min AND Price<=@max AND Id <> @id AND Name != @name" };
            Assert.Equal(new[] { "min:Decimal", "max:Decimal", "id:Int64", "name:String" },
                McpFunctionHelper.ExtractInputParameters(f, Schema()).Select(p => $"{p.Name}:{p.Type}"));
        }

        [Fact]
        public void ExtractInputParameters_ListsARepeatedParameterOnce()
        {
            // @min occurs twice but is listed once, at the position of its first use.
            var f = new McpFunction { SqlQuery = "SELECT Name FROM Products WHERE Price > @min OR (Id = @id AND Price = @min)" };
            Assert.Equal(new[] { "min:Decimal", "id:Int64" }, McpFunctionHelper.ExtractInputParameters(f, Schema()).Select(p => $"{p.Name}:{p.Type}"));
        }

        [Fact]
        public void ByteTimeAndBinaryColumns_GetTheirDbType()
        {
            var schema = new List<DbTable> { new DbTable { TableName = "t", Columns = new List<DbColumn>
            {
                new DbColumn { ColumnName = "level", DataType = "SByte" }, new DbColumn { ColumnName = "flags", DataType = "Byte" },
                new DbColumn { ColumnName = "starts", DataType = "TimeSpan" }, new DbColumn { ColumnName = "data", DataType = "Byte[]" },
                new DbColumn { ColumnName = "at", DataType = "DateTimeOffset" },
            } } };
            var f = new McpFunction { SqlQuery = "SELECT flags, starts, data, at FROM t WHERE level = @level" };
            Assert.Equal("level:SByte", McpFunctionHelper.ExtractInputParameters(f, schema).Select(p => $"{p.Name}:{p.Type}").Single());
            // Type names map to the DbType of the same name where one exists, while TimeSpan
            // becomes Time and Byte[] becomes Binary.
            Assert.Equal(new[] { "flags:Byte", "starts:Time", "data:Binary", "at:DateTimeOffset" },
                McpFunctionHelper.ExtractReturnFields(f, schema).Select(p => $"{p.Name}:{p.Type}"));
        }

        [Fact]
        public void ExtractReturnFields_TypesTheSelectedColumns()
        {
            var f = new McpFunction { SqlQuery = "SELECT Name, Price, Born FROM Products WHERE Id = @id" };
            var fields = McpFunctionHelper.ExtractReturnFields(f, Schema());
            // Born is selected but Products has no such column, so it is dropped instead of typed.
            Assert.Equal(new[] { "Name:String", "Price:Decimal" }, fields.Select(p => $"{p.Name}:{p.Type}"));
            Assert.All(fields, p => Assert.False(p.IsInput));
            // A statement without a select list yields null, not an empty list.
            Assert.Null(McpFunctionHelper.ExtractReturnFields(new McpFunction { SqlQuery = "DELETE FROM Products" }, Schema()));
        }

        [Fact]
        public void ReplaceFunctionParameters_WritesLiteralsPerType()
        {
            var ps = new BulkObservableCollection<McpFunctionParameter>
            {
                P("name", DbType.String, "O'Brien"), P("price", DbType.Decimal, "12.5"), P("active", DbType.Boolean, "true"),
                P("born", DbType.DateTime, "2024-03-05 14:30:00"), P("key", DbType.Guid, "a1'b2"),
            };
            const string sql = "SELECT 1 WHERE n = @name AND p = @price AND a = @active AND b = @born AND k = @key";
            var sqlite = new McpDBConnection { DatabaseType = SupportedDatabases.SQLite };
            // For SQLite the apostrophe in the text is doubled, the decimal stays bare, the date
            // is quoted as given, true becomes 1, and the apostrophe in the GUID value is removed,
            // not escaped.
            Assert.Equal("SELECT 1 WHERE n = 'O''Brien' AND p = 12.5 AND a = 1 AND b = '2024-03-05 14:30:00' AND k = 'a1b2'",
                McpFunctionHelper.ReplaceFunctionParameters(sql, ps, sqlite));

            var access = new McpDBConnection { DatabaseType = SupportedDatabases.Access };
            // Access writes true as -1 and puts dates between # signs in month/day/year order.
            Assert.Equal("a = -1 AND b = #03/05/2024 14:30:00#", McpFunctionHelper.ReplaceFunctionParameters("a = @active AND b = @born", ps, access));

            var mysql = new McpDBConnection { DatabaseType = SupportedDatabases.MySQL };
            var path = new BulkObservableCollection<McpFunctionParameter> { P("p", DbType.String, @"C:\x") };
            // MySQL treats a backslash inside strings as an escape, so it is doubled in the
            // literal.
            Assert.Equal(@"p = 'C:\\x'", McpFunctionHelper.ReplaceFunctionParameters("p = @p", path, mysql));
        }

        [Fact]
        public void ReplaceFunctionParameters_ReplacesWholeNamesOnly()
        {
            var ps = new BulkObservableCollection<McpFunctionParameter> { P("id", DbType.Int32, "1"), P("id2", DbType.Int32, "2") };
            // If @id were replaced inside @id2, the second comparison would read b = 12; the
            // expected text shows only whole names are matched.
            Assert.Equal("a = 1 AND b = 2", McpFunctionHelper.ReplaceFunctionParameters("a = @id AND b = @id2", ps, new McpDBConnection { DatabaseType = SupportedDatabases.SQLite }));
        }

        [Fact]
        public void GetFunctionCSharpCode_BindsParameters_AndReadsFieldsWithTheLibraryCasts()
        {
            var f = new McpFunction
            {
                ToolName = "find product",
                Description = "Finds products",
                SqlQuery = "SELECT Name, Active, Weight FROM Products\r\nWHERE Name = \"x\" OR Id = @id",
            };
            f.InputParameters.Add(new McpFunctionParameter { Name = "id", Type = DbType.Int32 });
            f.ReturnFields.Add(new McpFunctionParameter { Name = "Name", Type = DbType.String });
            f.ReturnFields.Add(new McpFunctionParameter { Name = "Active", Type = DbType.Boolean });
            f.ReturnFields.Add(new McpFunctionParameter { Name = "Weight", Type = DbType.Single });
            var code = McpFunctionHelper.GetFunctionCSharpCode(f, new McpDBConnection());
            // The space in the tool name becomes an underscore in the tool attribute, the method
            // name and the row type.
            Assert.Contains("[McpServerTool(Name = \"find_product\")]", code);
            Assert.Contains("public static List<find_product_ReturnFields> find_product (int id)", code);
            // The SQL is placed in a verbatim string, so its double quotes are doubled and the
            // CRLF is kept as it is.
            Assert.Contains("string sSql = @\"SELECT Name, Active, Weight FROM Products\r\nWHERE Name = \"\"x\"\" OR Id = @id\";", code);
            Assert.Contains("p_id.DbType = DbType.Int32;", code);
            // The reader is indexed by the field's position in ReturnFields, and Single is read
            // with CFloat.
            Assert.Contains("item.Active = DataHandlerBase.CBoolean(reader[1]);", code);
            Assert.Contains("item.Weight = DataHandlerBase.CFloat(reader[2]);", code);

            f.ReturnFields.RemoveAll(p => p.Name != "Name");
            // With exactly one return field the method returns one value through ExecuteScalar
            // instead of a list; with none it only runs ExecuteNonQuery.
            Assert.Contains("sReturn = DataHandlerBase.CString(command.ExecuteScalar());", McpFunctionHelper.GetFunctionCSharpCode(f, new McpDBConnection()));
            f.ReturnFields.Clear();
            Assert.Contains("command.ExecuteNonQuery();", McpFunctionHelper.GetFunctionCSharpCode(f, new McpDBConnection()));
        }
    }
}
