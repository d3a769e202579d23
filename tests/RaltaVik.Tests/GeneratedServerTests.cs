/*
 * Runs the generated stdio MCP server end to end. It fills a SQLite database and writes a
 * configuration with a query tool, a single-value tool and an insert tool. It then generates the
 * project files, publishes them with the dotnet CLI and starts the published runner. The test
 * sends JSON-RPC on stdin and matches stdout lines to requests by id, then reopens the database to
 * confirm the insert. The temporary root is removed at the end whether the test passes or not.
 */
using System.Collections.Concurrent;
using System.Data;
using System.Diagnostics;
using RaltaVik.Helpers;
using RaltaVik.Mcp;
using ZallaFen.DBConnection;
using static ZallaFen.DataHandlerExtensions;

namespace RaltaVik.Tests
{
    /// <summary>
    /// Builds the generated stdio MCP server the way the deploy window lays it out (libraries in the
    /// builder folder, the project in its "tmp" subfolder, dotnet publish into the output folder with
    /// the .jcfg beside the runner) and talks to it on stdin/stdout.
    /// </summary>
    public class GeneratedServerTests
    {
        /// <summary>
        /// Each name must exist as a DLL in the test output folder, or File.Copy fails; the copies
        /// go into the root, one level above the project folder.
        /// </summary>
        private static readonly string[] Libraries = { "SDBaseMain", "SDBaseMin", "SDDbConnections", "SDLanguageHandler", "RaltaVik", "LanveLin" };

        private static McpFunction Function(string tool, string sql, McpFunctionParameter[] inputs, params McpFunctionParameter[] fields)
        {
            var f = new McpFunction { ToolName = tool, Description = tool, SqlQuery = sql };
            f.InputParameters.AddRange(inputs);
            f.ReturnFields.AddRange(fields);
            return f;
        }

        private static McpFunctionParameter P(string name, DbType type) => new McpFunctionParameter { Name = name, Type = type };

        /// <summary>
        /// Starts a process and returns its exit code, with stdout followed by stderr as one text.
        /// </summary>
        private static int Run(string file, string args, string dir, out string output)
        {
            var psi = new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // Variables starting with MSBuild are removed so the nested dotnet publish does not
            // inherit build settings from the process running the tests.
            foreach (var key in psi.EnvironmentVariables.Keys.Cast<string>().Where(k => k.StartsWith("MSBuild", StringComparison.OrdinalIgnoreCase)).ToList())
                psi.EnvironmentVariables.Remove(key);
            using var p = Process.Start(psi)!;
            // Stderr is read asynchronously while stdout is read to the end, so neither pipe can
            // fill and stall the child while the other is drained.
            var err = p.StandardError.ReadToEndAsync();
            output = p.StandardOutput.ReadToEnd() + err.Result;
            p.WaitForExit();
            return p.ExitCode;
        }

        [Fact]
        public void StdioServer_Publishes_ListsTheTools_AndReturnsTheRows()
        {
            string root = Path.Combine(Path.GetTempPath(), "mcpgen_" + Guid.NewGuid().ToString("N"));
            string project = Path.Combine(root, "tmp"), output = Path.Combine(root, "out");
            Directory.CreateDirectory(project);
            try
            {
                foreach (var lib in Libraries)
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lib + ".dll"), Path.Combine(root, lib + ".dll"));

                var config = new McpConfig { ProjectName = "Shop Tools" };
                config.DBConnection.ConnectionString = "Data Source=" + Path.Combine(root, "shop.db");
                config.DBConnection.ConnectionType = SDDBConnection.DBConnectionType.Sqlite;
                config.DBConnection.DatabaseType = SupportedDatabases.SQLite;
                using (var con = SDDBConnection.GetConnection(config.DBConnection.ConnectionString, config.DBConnection.ConnectionType))
                {
                    SDDBConnection.EnsureOpen(con);
                    using var cmd = con.CreateCommand();
                    // The last Id, 5000000000, is above the Int32 maximum of 2147483647, so the
                    // Int64 return field has to carry it through unchanged.
                    cmd.CommandText = "CREATE TABLE Products (Id INTEGER PRIMARY KEY, Name TEXT, Price REAL); INSERT INTO Products VALUES (1, 'Apple', 1.5), (2, 'Pear', 2.25), (3, 'Plum', 0.75), (5000000000, 'Kiwi', 0.5);";
                    cmd.ExecuteNonQuery();
                }
                // With max 2.0 the rows priced 1.5, 0.75 and 0.5 qualify and Pear at 2.25 does
                // not; ordering by Id gives 1, 3, 5000000000.
                config.Functions.Add(Function("cheap_products", "SELECT Id, Name, Price FROM Products WHERE Price < @max ORDER BY Id",
                    new[] { P("max", DbType.Double) }, P("Id", DbType.Int64), P("Name", DbType.String), P("Price", DbType.Double)));
                // A CRLF ends the line comment, so the generated code has to keep that line break
                // or WHERE would become part of the comment.
                config.Functions.Add(Function("product_name", "SELECT Name FROM Products -- by key\r\nWHERE Id = @id", new[] { P("id", DbType.Int32) }, P("Name", DbType.String)));
                // This tool has no return fields, so it only runs the insert.
                config.Functions.Add(Function("add_product", "INSERT INTO Products (Name, Price) VALUES (@name, @price)", new[] { P("name", DbType.String), P("price", DbType.Double) }));
                string jcfg = Path.Combine(root, "shop.jcfg");
                config.ToJSON(jcfg);

                string csproj = Path.Combine(project, "SDDynamicMcpTools.csproj");
                File.WriteAllText(csproj, McpConfigHelper.GetCsprojFileContent(false));
                File.WriteAllText(Path.Combine(project, "Program.cs"), McpConfigHelper.GetProgramCSharpCode(false, DateTime.Now, false));
                File.WriteAllText(Path.Combine(project, "DynamicMcpTools.cs"), McpConfigHelper.GetClassFileContent(config, false, false)!);

                // Publishes framework-dependent for net8.0 into the output folder; the log becomes
                // the assertion message if the exit code is not 0.
                int exit = Run("dotnet", $"publish \"{csproj}\" -c Release -f net8.0 -o \"{output}\" --self-contained false", project, out string log);
                Assert.True(exit == 0, log);
                string runner = Path.Combine(output, "SDDynamicMcpTools.exe");
                Assert.True(File.Exists(runner), string.Join(", ", Directory.GetFiles(output).Select(Path.GetFileName)));
                File.Copy(jcfg, Path.Combine(output, "shop.jcfg"));

                var psi = new ProcessStartInfo(runner) { WorkingDirectory = output, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
                // Lets the net8.0 runner start on a newer major runtime when only that one is
                // installed.
                psi.EnvironmentVariables["DOTNET_ROLL_FORWARD"] = "Major";
                var lines = new BlockingCollection<string>();
                using var server = Process.Start(psi)!;
                // The handler is attached before BeginOutputReadLine so no line is missed, and the
                // lines are queued so Await can wait for them with a timeout.
                server.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); };
                server.BeginOutputReadLine();
                var replies = new Dictionary<string, string>();
                // Takes lines until the reply with the wanted id has arrived or 60 seconds pass.
                // Each line starting with { is filed under every id from 1 to 5 whose "id":N is
                // followed by a comma or brace, so a reply that arrives early is kept for a later
                // call.
                string Await(int id)
                {
                    var deadline = DateTime.Now.AddSeconds(60);
                    while (!replies.ContainsKey("\"id\":" + id) && lines.TryTake(out var line, deadline - DateTime.Now > TimeSpan.Zero ? deadline - DateTime.Now : TimeSpan.Zero))
                        foreach (var key in Enumerable.Range(1, 5).Select(i => "\"id\":" + i).Where(k => line.StartsWith("{") && (line.Contains(k + ",") || line.Contains(k + "}"))))
                            replies[key] = line;
                    Assert.True(replies.ContainsKey("\"id\":" + id), "no reply " + id);
                    return replies["\"id\":" + id];
                }
                try
                {
                    server.StandardInput.WriteLine("{\"jsonrpc\":\"2.0\",\"id\":1,\"method\":\"initialize\",\"params\":{\"protocolVersion\":\"2024-11-05\",\"capabilities\":{},\"clientInfo\":{\"name\":\"test\",\"version\":\"1\"}}}");
                    Assert.Contains("\"serverInfo\"", Await(1));
                    // The initialized notification has no id, so the test awaits no reply before
                    // listing the tools.
                    server.StandardInput.WriteLine("{\"jsonrpc\":\"2.0\",\"method\":\"notifications/initialized\"}");
                    server.StandardInput.WriteLine("{\"jsonrpc\":\"2.0\",\"id\":2,\"method\":\"tools/list\"}");
                    var list = Await(2);
                    foreach (var tool in new[] { "cheap_products", "product_name", "add_product" })
                        Assert.Contains($"\"name\":\"{tool}\"", list);
                    server.StandardInput.WriteLine("{\"jsonrpc\":\"2.0\",\"id\":3,\"method\":\"tools/call\",\"params\":{\"name\":\"cheap_products\",\"arguments\":{\"max\":2.0}}}");
                    var rows = Await(3).Replace("\\u0022", "\"");
                    Assert.Contains("{\"id\":1,\"name\":\"Apple\",\"price\":1.5},{\"id\":3,\"name\":\"Plum\",\"price\":0.75},{\"id\":5000000000,\"name\":\"Kiwi\",\"price\":0.5}", rows);
                    Assert.DoesNotContain("Pear", rows);
                    server.StandardInput.WriteLine("{\"jsonrpc\":\"2.0\",\"id\":4,\"method\":\"tools/call\",\"params\":{\"name\":\"product_name\",\"arguments\":{\"id\":2}}}");
                    // Id 2 is Pear, and with a single return field the tool answers with that
                    // value as text.
                    Assert.Contains("\"text\":\"Pear\"", Await(4));
                    server.StandardInput.WriteLine("{\"jsonrpc\":\"2.0\",\"id\":5,\"method\":\"tools/call\",\"params\":{\"name\":\"add_product\",\"arguments\":{\"name\":\"Fig\",\"price\":3.5}}}");
                    Assert.DoesNotContain("\"isError\":true", Await(5));
                    // Closing stdin ends the stdio session; the server then has 30 seconds to exit
                    // on its own.
                    server.StandardInput.Close();
                    Assert.True(server.WaitForExit(30000));
                }
                finally
                {
                    // A server that is still running would keep files in the output folder open,
                    // so it is killed before the root is deleted.
                    if (!server.HasExited) server.Kill();
                }

                // A fresh connection confirms that the add_product call stored Fig at a price of
                // 3.5.
                using (var con = SDDBConnection.GetConnection(config.DBConnection.ConnectionString, config.DBConnection.ConnectionType))
                {
                    SDDBConnection.EnsureOpen(con);
                    using var cmd = con.CreateCommand();
                    cmd.CommandText = "SELECT Price FROM Products WHERE Name = @name";
                    var name = cmd.CreateParameter();
                    name.ParameterName = "@name";
                    name.Value = "Fig";
                    cmd.Parameters.Add(name);
                    Assert.Equal(3.5, Convert.ToDouble(cmd.ExecuteScalar()));
                }
            }
            finally
            {
                // Deletion failures are ignored so that cleanup cannot turn a passing test into a
                // failure.
                try { Directory.Delete(root, true); } catch (IOException) { }
            }
        }
    }
}
