/*
 * Covers the MCP configuration model and its helpers: the JSON round trip with the connection
 * string encrypted on disk, and the error paths of loading and saving. It also covers the
 * generated tool class, program and project files, the bulk observable collection, the connection
 * helper and the SQL keyword lists. Config builds a configuration with a given number of like
 * functions, which lets the code generation tests count how many tools the demo output keeps.
 */
using System.Collections.Specialized;
using System.Data;
using RaltaVik.Helpers;
using RaltaVik.Mcp;
using RaltaVik.Ressources;
using RaltaVik.Security;
using ZallaFen.DBConnection;
using static ZallaFen.DataHandlerExtensions;

namespace RaltaVik.Tests
{
    public class McpConfigTests
    {
        /// <summary>
        /// Functions are named tool1 to toolN, each taking an Int64 id and returning Name; the
        /// connection string holds a password so the encryption check has something to look for.
        /// </summary>
        private static McpConfig Config(int functions)
        {
            var config = new McpConfig { ProjectName = "Shop Tools", Port = 3005 };
            config.DBConnection.ConnectionString = "Data Source=/tmp/shop.db;Password=s3cret";
            config.DBConnection.ConnectionType = SDDBConnection.DBConnectionType.Sqlite;
            config.DBConnection.DatabaseType = SupportedDatabases.SQLite;
            for (int i = 1; i <= functions; i++)
            {
                var f = new McpFunction { ToolName = "tool" + i, Description = "d" + i, SqlQuery = "SELECT Name FROM Products WHERE Id = @id" };
                f.InputParameters.Add(new McpFunctionParameter { Name = "id", Type = DbType.Int64 });
                f.ReturnFields.Add(new McpFunctionParameter { Name = "Name", Type = DbType.String, IsInput = false });
                config.Functions.Add(f);
            }
            return config;
        }

        [Fact]
        public void ToJSON_FromJSON_RoundTrip_KeepsTheConnectionStringEncrypted()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jcfg");
            try
            {
                // ToJSON reports success by returning true; the plain password must be absent from
                // the file, while FromJSON restores it.
                Assert.True(Config(2).ToJSON(file));
                var text = File.ReadAllText(file);
                Assert.DoesNotContain("s3cret", text);
                var back = McpConfig.FromJSON(file);
                Assert.Equal("Shop Tools", back.ProjectName);
                Assert.Equal(3005, back.Port);
                Assert.Equal("Data Source=/tmp/shop.db;Password=s3cret", back.DBConnection.ConnectionString);
                Assert.Equal(SDDBConnection.DBConnectionType.Sqlite, back.DBConnection.ConnectionType);
                Assert.Equal(SupportedDatabases.SQLite, back.DBConnection.DatabaseType);
                Assert.Equal(new[] { "tool1", "tool2" }, back.Functions.Select(f => f.ToolName));
                Assert.Equal(DbType.Int64, back.Functions[1].InputParameters[0].Type);
                Assert.False(back.Functions[1].ReturnFields[0].IsInput);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void FromJSON_ToJSON_ErrorPaths()
        {
            // Load failures are wrapped in InvalidOperationException; for an empty path the inner
            // exception is an ArgumentException.
            Assert.IsType<ArgumentException>(Assert.Throws<InvalidOperationException>(() => McpConfig.FromJSON("")).InnerException);
            Assert.Throws<InvalidOperationException>(() => McpConfig.FromJSON("/nonexistent/x.jcfg"));
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "{ not json");
                Assert.Throws<InvalidOperationException>(() => McpConfig.FromJSON(file));
            }
            finally { File.Delete(file); }
            // Saving to an empty path throws instead of returning false.
            Assert.Throws<InvalidOperationException>(() => Config(1).ToJSON(""));
        }

        [Fact]
        public void Encryptor_EmptyGivesEmpty()
        {
            // Null and empty text both map to an empty string, in either direction.
            Assert.Equal("", ConnectionStringEncryptor.Instance.Encrypt(null!));
            Assert.Equal("", ConnectionStringEncryptor.Instance.Decrypt(""));
        }

        [Fact]
        public void GetCSharpCode_WritesTheToolClass_AndTheDemoShareOfFunctions()
        {
            var code = Config(5).GetCSharpCode();
            Assert.Contains("[McpServerToolType]", code);
            // The project name Shop Tools becomes the class name, with the space replaced by an
            // underscore.
            Assert.Contains("public static class Shop_Tools", code);
            Assert.Contains("tool5 (", code);
            // With a share of 25 of five functions, which is 1.25, the output still contains tool2
            // but not tool3.
            var demo = Config(5).GetCSharpCode(25);
            Assert.Contains("tool2 (", demo);
            Assert.DoesNotContain("tool3 (", demo);
            // With the demo flag and four functions, tool2 is left out of the class file, which
            // uses the DalviVik namespace.
            var cls = McpConfigHelper.GetClassFileContent(Config(4), true);
            Assert.Contains("namespace DalviVik", cls);
            Assert.DoesNotContain("tool2 (", cls);
            // A configuration with no functions, or with no database connection, cannot produce
            // code.
            Assert.Throws<InvalidOperationException>(() => Config(0).GetCSharpCode());
            Assert.Throws<InvalidOperationException>(() => new McpConfig { DBConnection = null! }.GetCSharpCode());
        }

        [Fact]
        public void ProgramCode_HasTheDemoExpiryOnlyForTheDemo_AndTheTransportOfItsKind()
        {
            var demo = McpConfigHelper.GetProgramCSharpCode(true, new DateTime(2026, 1, 31));
            // Only the demo program embeds the expiry comparison against the given date, and it
            // uses the stdio transport.
            Assert.Contains("if (DateTime.Now.Date > DateTime.Parse(\"2026-01-31\"))", demo);
            Assert.Contains(".WithStdioServerTransport()", demo);
            // The third argument selects the web variant: HTTP transport, the authorization
            // namespace, the Web SDK and the ASP.NET Core runtime.
            var web = McpConfigHelper.GetProgramCSharpCode(false, new DateTime(2026, 1, 31), true);
            Assert.DoesNotContain("Demo", web);
            Assert.Contains(".WithHttpTransport()", web);
            Assert.Contains("using RaltaVik.Authorization;", web);
            Assert.Contains("Microsoft.NET.Sdk.Web", McpConfigHelper.GetCsprojFileContent(true));
            Assert.Contains("<OutputType>Exe</OutputType>", McpConfigHelper.GetCsprojFileContent(false));
            Assert.Contains("Microsoft.AspNetCore.App", McpConfigHelper.GetDllRuntimeConfigFileContent(true));
            Assert.Throws<ArgumentNullException>(() => McpConfigHelper.GetCompleteMCPServerCSharpCode(null!, false, DateTime.Now));
            Assert.Throws<FileNotFoundException>(() => McpConfigHelper.GetConfigFilePath("/nonexistent/x.jcfg"));
        }

        [Fact]
        public void BulkCollection_BulkOperationsRaiseOneReset()
        {
            var c = new BulkObservableCollection<int>(new[] { 3, 1 });
            var events = new List<NotifyCollectionChangedAction>();
            c.CollectionChanged += (s, e) => events.Add(e.Action);
            c.AddRange(new[] { 5, 2, 4 });
            // Starting from 3, 1 and adding 5, 2, 4, removing the even numbers leaves 3, 1, 5 and
            // sorting gives 1, 3, 5; each of the four bulk calls raises exactly one Reset.
            c.RemoveAll(i => i % 2 == 0);
            c.Sort((a, b) => a.CompareTo(b));
            Assert.Equal(new[] { 1, 3, 5 }, c);
            c.ReplaceAll(new[] { 9 });
            Assert.Equal(new[] { 9 }, c);
            Assert.Equal(Enumerable.Repeat(NotifyCollectionChangedAction.Reset, 4), events);

            events.Clear();
            // Suspensions nest: disposing the inner one raises nothing, and only the outer dispose
            // raises a single Reset for both additions.
            using (c.SuspendNotifications())
            {
                using (c.SuspendNotifications()) c.Add(1);
                c.Add(2);
                Assert.Empty(events);
            }
            Assert.Equal(NotifyCollectionChangedAction.Reset, Assert.Single(events));
            Assert.Throws<ArgumentNullException>(() => c.AddRange(null!));
        }

        [Fact]
        public void BulkCollection_NewtonsoftWritesItsItems_AndBulkOperationsRaiseCount()
        {
            var c = new BulkObservableCollection<int>(new[] { 1, 2 });
            // The collection serialises as a plain JSON array and deserialises back from one.
            Assert.Equal("[1,2]", Newtonsoft.Json.JsonConvert.SerializeObject(c));
            Assert.Equal(new[] { 3, 4 }, Newtonsoft.Json.JsonConvert.DeserializeObject<BulkObservableCollection<int>>("[3,4]"));
            var changed = new List<string>();
            ((System.ComponentModel.INotifyPropertyChanged)c).PropertyChanged += (s, e) => changed.Add(e.PropertyName!);
            // One AddRange raises PropertyChanged once for Count and once for the indexer, in that
            // order.
            c.AddRange(new[] { 5 });
            Assert.Equal(new[] { "Count", "Item[]" }, changed);
        }

        [Fact]
        public void ConnectionHelper_ReportsWhyTheConnectionCannotBeMade()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jcfg");
            try
            {
                var config = Config(1);
                // The misspelled keyword makes the connection string invalid, so reading
                // Connection throws with an ArgumentException as the inner exception.
                config.DBConnection.ConnectionString = "Data Sorce=/tmp/shop.db";
                config.ToJSON(file);
                ConnectionHelper.Initialize(file);
                Assert.IsType<ArgumentException>(Assert.Throws<InvalidOperationException>(() => ConnectionHelper.Instance.Connection).InnerException);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void SqlKeywords_AllJoinsEveryGroup()
        {
            var k = SqlKeywords.Instance;
            var groups = new[] { k.DQL, k.DML, k.DDL, k.TCL, k.DCL, k.Operators, k.Functions, k.Constraints, k.Others };
            // All must equal the nine groups joined in this order, with duplicates kept.
            Assert.Equal(groups.SelectMany(g => g), k.All);
            Assert.Contains("GROUP BY", k.DQL);
            Assert.Contains("SQRT", k.Functions);
        }
    }
}
