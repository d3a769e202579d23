/*
 * Checks the SQL text helpers and the function catalog of LanveLin. Table extraction and
 * statement-kind detection are pure string checks. The catalog tests share static state: Load and
 * LoadBackground fill SqlFunctionCatalog.Functions from an embedded JSON resource, and the Loaded
 * event fires when background loading ends. The catalog is compared with the helpers' own function
 * name lists, so the two must be kept in step.
 */
using LanveLin;

namespace RaltaVik.Tests
{
    public class SqlFunctionHelpersTests
    {
        [Fact]
        public void ExtractTables_FindsFromJoinUpdateInto_WithoutSchemaBracketsAliases()
        {
            // The schema prefix, brackets, aliases c, i, o and x, and the AS keyword all drop out.
            // The second, lower-case join of customers adds no fourth entry.
            Assert.Equal(new[] { "Customers", "Items", "Orders" },
                SqlFunctionHelpers.ExtractTablesFromSqlQuery("select c.Name from [dbo].[Customers] c, Items i\r\n inner join Orders AS o on o.Cid = c.Id where o.Id = @id join customers x on 1=1"));
            Assert.Equal(new[] { "T1" }, SqlFunctionHelpers.ExtractTablesFromSqlQuery("UPDATE T1 SET a = 1, b = 2 WHERE x IN (1, 2)"));
            // Double quotes around the table name are stripped as well.
            Assert.Equal(new[] { "T2" }, SqlFunctionHelpers.ExtractTablesFromSqlQuery("INSERT INTO \"T2\" (a, b) VALUES (@a, @b)"));
            Assert.Empty(SqlFunctionHelpers.ExtractTablesFromSqlQuery(""));
            // A null query must not throw; the null-forgiving operator only silences the nullable
            // warning.
            Assert.Empty(SqlFunctionHelpers.ExtractTablesFromSqlQuery(null!));
        }

        [Fact]
        public void StatementKind_IsTheFirstKeyword_AfterWhitespaceAndComments()
        {
            // Leading whitespace, line comments and block comments are skipped before the first
            // keyword is read.
            Assert.True(SqlFunctionHelpers.IsSELECTFunction("  -- list\n /* all */ select * from t"));
            Assert.True(SqlFunctionHelpers.IsINSERTFunction("\r\nInsert into t values (1)"));
            Assert.True(SqlFunctionHelpers.IsUPDATEFunction("update t set a = 1"));
            // Only the first keyword counts, so a nested SELECT inside an UPDATE gives false.
            Assert.False(SqlFunctionHelpers.IsSELECTFunction("UPDATE t SET a = (SELECT 1)"));
            // Text that starts with no recognised statement keyword gives false.
            Assert.False(SqlFunctionHelpers.IsUPDATEFunction("SELECTED"));
        }

        [Fact]
        public void Catalog_LoadsEmbeddedFunctions_OneEntryPerFunctionOfTheHelpers()
        {
            // Load reads the named embedded resource into the static catalog, which the other
            // catalog test in this class also uses.
            SqlFunctionCatalog.Load("LanveLin.Resources.functions.json");
            var names = SqlFunctionCatalog.Functions.Select(f => f.Name).ToList();
            // Names are unique ignoring case, because a case-insensitive Distinct leaves the count
            // unchanged.
            Assert.Equal(names.Count, names.Distinct(StringComparer.OrdinalIgnoreCase).Count());
            // Every name in SqlFunctionHelpers.SqlFunctions must also be in the catalog; the
            // catalog may hold more names.
            Assert.Empty(SqlFunctionHelpers.SqlFunctions.Except(names, StringComparer.OrdinalIgnoreCase));
            var substring = SqlFunctionCatalog.GetFunction("substring")!;
            Assert.Equal(SqlFunctionCategory.String, substring.Category);
            Assert.Equal(new[] { "string", "start", "length" }, substring.Parameters.Select(p => p.Name));
            // Index 1 is start, the second of the three parameters.
            Assert.Equal(System.Data.DbType.Int32, substring.Parameters[1].Type);
            // Assert.Equal on sequences also checks order, so GetList must give the aggregates in
            // the helpers' order.
            Assert.Equal(SqlFunctionHelpers.SqlFunctions_Aggregat, SqlFunctionCatalog.GetList(SqlFunctionCategory.Aggregate));
        }

        [Fact]
        public async Task Catalog_LoadBackground_RaisesLoaded_AndAWrongNameKeepsTheList()
        {
            // The TaskCompletionSource turns the Loaded event into an awaitable task; TrySetResult
            // also tolerates the event firing more than once.
            var loaded = new TaskCompletionSource<bool>();
            EventHandler h = (s, e) => loaded.TrySetResult(true);
            // Loaded is static, so the handler is removed in finally to keep it from outliving the
            // test.
            SqlFunctionCatalog.Loaded += h;
            try
            {
                SqlFunctionCatalog.LoadBackground("LanveLin.Resources.functions.json");
                // WhenAny returns whichever task finishes first; if that is the 10-second delay,
                // the event never fired and the test fails.
                Assert.Same(loaded.Task, await Task.WhenAny(loaded.Task, Task.Delay(10000)));
                Assert.NotNull(SqlFunctionCatalog.GetFunction("DATEADD", SqlFunctionCategory.Date));
                // A missing resource throws FileNotFoundException, and the next assert shows the
                // list loaded earlier is kept.
                Assert.Throws<FileNotFoundException>(() => SqlFunctionCatalog.Load("LanveLin.Resources.none.json"));
                Assert.NotEmpty(SqlFunctionCatalog.Functions);
            }
            finally { SqlFunctionCatalog.Loaded -= h; }
        }
    }
}
