/*
 * The constructor points XDG_CONFIG_HOME at a fresh temp folder, and Dispose, which xUnit calls
 * after each test, puts the earlier value back. Each test shows a form so its load code runs, then
 * reads or sets controls found by name anywhere in the control tree. The save test round-trips a
 * config through a .jcfg file and a second window. The other tests use a SQLite schema placed in
 * AppSettings, a timer that closes a popup warning, and reflection into a private connection
 * builder.
 */
using System.Data;
using System.Windows.Forms;
using DorreRel.Forms;
using RaltaVik;
using RaltaVik.Mcp;
using ZallaFen.DBConnection;

namespace DorreRel.Tests
{
    /// <summary>
    /// The project window writes what its fields show into the project file, and shows the file's
    /// values again when the project is opened from it (as Edit on the dashboard does).
    /// </summary>
    public class ProjectWindowTests : IDisposable
    {
        // Settings and window states go to a temporary application-data folder (XDG_CONFIG_HOME under Mono).
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "DorreRelTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds the previous value, which may be null; setting null again in Dispose removes the
        /// variable.
        /// </summary>
        private readonly string? _xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public ProjectWindowTests() => Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);

        public void Dispose() => Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _xdg);

        /// <summary>
        /// Single throws when no control or several controls carry the name, so a renamed control
        /// fails the test.
        /// </summary>
        private static string TextOf(Form form, string name) => form.Controls.Find(name, true).Single().Text;

        [Fact]
        public void Save_then_reopen_shows_every_value_and_keeps_the_functions()
        {
            var config = new McpConfig { ProjectName = "Shop", Version = "1.0.0", Port = 3001 };
            // The password is there to check that the file hides it but reopening restores it.
            config.DBConnection.ConnectionString = "Host=localhost;Database=shop;Password=s3cret";
            config.Functions.Add(new McpFunction { ToolName = "get_product", SqlQuery = "SELECT Name FROM Products WHERE Id = @id" });
            config.Functions.Add(new McpFunction { ToolName = "set_price", SqlQuery = "UPDATE Products SET Price = @price WHERE Id = @id" });
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jcfg");
            try
            {
                using (var form = new frmMCPProject(config))
                {
                    form.Show();
                    Assert.Equal("Shop", TextOf(form, "txtProjectName"));
                    form.Controls.Find("txtProjectName", true)[0].Text = "Shop Tools";
                    form.Controls.Find("txtPort", true)[0].Text = "3005";
                    form.Controls.Find("txtServerPath", true)[0].Text = "http://server.local";
                    // SaveProject must report success for the file to be read below.
                    Assert.True(form.SaveProject(file));
                    form.Close();
                }

                Assert.DoesNotContain("s3cret", File.ReadAllText(file));
                var reopened = McpConfig.FromJSON(file);
                // Function order must survive the round trip.
                Assert.Equal(new[] { "get_product", "set_price" }, reopened.Functions.Select(f => f.ToolName));
                Assert.Equal("Host=localhost;Database=shop;Password=s3cret", reopened.DBConnection.ConnectionString);

                using (var form = new frmMCPProject(reopened))
                {
                    form.Show();
                    Assert.Equal("Shop Tools", TextOf(form, "txtProjectName"));
                    // The version was never typed into the form, so "1.0.0" can only come from the
                    // saved config.
                    Assert.Equal("1.0.0", TextOf(form, "txtVersion"));
                    Assert.Equal("3005", TextOf(form, "txtPort"));
                    Assert.Equal("http://server.local", TextOf(form, "txtServerPath"));
                    form.Close();
                }
            }
            finally { File.Delete(file); }
        }

        /// <summary>Opened from the function editor before Accept, the test window lists the query's parameters.</summary>
        [Fact]
        public void Function_test_window_extracts_the_parameters_of_a_new_function()
        {
            // The database file sits beside the temp folder, named by appending ".db" to its path.
            var con = SDDBConnection.GetConnection("Data Source=" + _dir + ".db", SDDBConnection.DBConnectionType.Sqlite);
            SDDBConnection.EnsureOpen(con);
            using (var cmd = con.CreateCommand()) { cmd.CommandText = "CREATE TABLE Products (Id INTEGER, Name TEXT)"; cmd.ExecuteNonQuery(); }
            var analyzer = new SchemaAnalyzer(con, false);
            analyzer.AnalyzeSchema();
            // The test window reads the schema from AppSettings.Current; the finally resets it so
            // later tests start without this analyzer.
            AppSettings.Current.SchemaAnalyzer = analyzer;
            try
            {
                var function = new McpFunction { SqlQuery = "SELECT Name FROM Products WHERE Id = @id" };
                // The function is not in the config passed in, as when the editor opens the test
                // window before Accept.
                using (var form = new frmMCPFunctionTest(new McpConfig(), function))
                {
                    form.Show();
                    form.Close();
                }
                // The query compares @id with Products.Id, declared INTEGER, so the extracted
                // parameter is expected as Int64.
                Assert.Equal("id:Int64", function.InputParameters.Select(p => $"{p.Name}:{p.Type}").Single());
            }
            finally { AppSettings.Current.ResetSchemaAnalyzer(); con.Close(); }
        }

        /// <summary>Accept in a function dialog opened without a function warns and keeps the dialog open.</summary>
        [Fact]
        public void Function_dialog_without_a_function_warns_on_accept()
        {
            // null! only silences the nullable check; the dialog really gets no function.
            using var form = new frmMCPFunction(new McpConfig(), null!);
            form.Show();
            var warned = false;
            using var timer = new System.Windows.Forms.Timer { Interval = 300 };
            // PerformClick blocks inside the modal warning, and the timer still ticks in that
            // modal loop; every other open form is taken as the warning, recorded and closed so
            // the click returns.
            timer.Tick += (s, e) => { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) { warned = true; box.Close(); } };
            timer.Start();
            ((Button)form.Controls.Find("btnAccept", true).Single()).PerformClick();
            Assert.True(warned);
            // A result other than OK shows the dialog did not accept.
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
        }

        /// <summary>Windows authentication for MS SQL gives a trusted connection without the typed user.</summary>
        [Fact]
        public void Database_dialog_builds_a_trusted_connection_for_windows_authentication()
        {
            using var form = new frmDatabaseDialog();
            form.Show();
            ((ComboBox)form.Controls.Find("cmbDatabase", true).Single()).SelectedItem = "MSSQL";
            form.Controls.Find("txtServer", true)[0].Text = "db.local";
            form.Controls.Find("txtDatabase", true)[0].Text = "shop";
            form.Controls.Find("txtUsername", true)[0].Text = "sa";
            ((CheckBox)form.Controls.Find("chkWindowsAuthentication", true).Single()).Checked = true;
            // Lets the connection test that ticking starts finish while the form is open.
            var button = form.Controls.Find("btnTestConnection", true).Single();
            // Gold marks a running test; the loop ends once the colour changes or after 80 rounds
            // of 100 ms, so at most about 8 seconds, with DoEvents keeping the form's messages
            // flowing.
            for (var i = 0; i < 80 && button.BackColor == System.Drawing.Color.Gold; i++) { Application.DoEvents(); Thread.Sleep(100); }
            // The private builder is reached by reflection and returns the connection the current
            // field values describe.
            var con = (IDbConnection)typeof(frmDatabaseDialog).GetMethod("GetConnectionFromForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.Invoke(form, null);
            Assert.True(SDDBConnection.IsTrustedConnection(con));
            // Even though "sa" was typed, the trusted connection carries an empty user name.
            Assert.Equal("", SDDBConnection.GetUserName(con));
            form.Close();
        }
    }
}
