/*
 * Lets the user pick a database type, enter the fields that type needs, and check that the
 * resulting connection works. The combo lists every name in SupportedDatabases, and its change
 * handler shows only the fields that apply to the chosen type. Each field's Leave event, the check
 * box, the browse button and the test button call AcceptDbConnectionFromForm. That method builds a
 * connection with GetConnectionFromForm and passes it to TestConnectionAsync. A successful result,
 * reported through UpdateStatus, writes the connection string, database type and connection type
 * into the shared McpDBConnection. On Load, FillFormFromDbConnection derives the field values from
 * a stored connection string and tests it at once.
 */
using RaltaVik.Mcp;
using DorreRel.Services;

using static ZallaFen.DataHandlerExtensions;
using ZallaFen.DBConnection;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RalviNor;
using BriraLio.Helpers;
using Images = SDTranslation.Images;
using SDTranslation.Strings;

using Syncfusion.Windows.Forms;

using ButtonState = System.Windows.Forms.ButtonState;
using CheckState = System.Windows.Forms.CheckState;
using MessageBox = Syncfusion.Windows.Forms.MessageBoxAdv;

namespace DorreRel.Forms;

public partial class frmDatabaseDialog : Syncfusion.WinForms.Controls.SfForm
{
    /// <summary>
    /// MCP database connection
    /// </summary>
    private McpDBConnection _dbConnection;
    /// <summary>
    /// Source of the test that is running now; each new test cancels it and replaces it, so only
    /// the newest test can still finish.
    /// </summary>
    private CancellationTokenSource _cts;
    /// <summary>
    /// Connection string of the last test that finished without being cancelled, whether it
    /// succeeded or failed. TestConnectionAsync compares against it by ordinal comparison, and
    /// btnTestConnection_Click sets it to null to force a fresh test.
    /// </summary>
    private string _lastTestedConnectionString;

    /// <summary>
    /// Starts with a new, empty McpDBConnection, so Load fills no fields; unlike the other
    /// constructor it does not restore the window state.
    /// </summary>
    public frmDatabaseDialog()
    {
        InitializeComponent();
        _dbConnection = new McpDBConnection();
    }

    /// <summary>
    /// Keeps the caller's object; UpdateStatus later sets its properties when a test succeeds.
    /// </summary>
    public frmDatabaseDialog(McpDBConnection dbConnection)
    {
        InitializeComponent();
        _dbConnection = dbConnection;

        // Restore window state
        DorreRel.Services.WindowStateManager.RestoreWindowState(this);
    }

    /// <summary>
    /// Gets or sets the MCP database connection
    /// </summary>
    public McpDBConnection DBConnection
    {
        // Only Load reads this to fill the fields; assigning a new object afterwards changes where
        // a successful test writes, but does not refill the form.
        get => _dbConnection;
        set => _dbConnection = value;
    }

    /// <summary>
    ///     Gets the connection from the form based on the selected database type and input fields.
    /// </summary>
    /// <returns>An IDbConnection object configured with the values entered in the form, or null if the form fields are incomplete or
    ///     invalid.</returns>
    private IDbConnection GetConnectionFromForm()
    {
        // Stays null when nothing is selected, when the type has no case below (Oracle, for
        // example), or when building throws.
        IDbConnection connection = null;

        try
        {
            if (cmbDatabase.SelectedItem != null)
            {
                var connectionString = "";
                // Combo items are the enum names added in Load, so the selected text parses back
                // to its own value.
                var dbType = (SupportedDatabases)Enum.Parse(typeof(SupportedDatabases), cmbDatabase.SelectedItem.ToString());
                // None until a case sets it. A type without a case leaves the string empty, so no
                // connection is built.
                SDDBConnection.DBConnectionType connectionType = SDDBConnection.DBConnectionType.None;

                switch (dbType)
                {
                    case SupportedDatabases.Access:
                        connectionType = SDDBConnection.DBConnectionType.Oledb;
                        // Access takes the file path as its database and passes no server or port;
                        // the provider name goes in the last argument. Any "#Persist Security
                        // Info#" token in the result becomes False.
                        connectionString = SDDBConnection.GetConnectionString(connectionType, dbType,
                            txtDatabasePath.Text, string.Empty, txtUsername.Text, txtPassword.Text, string.Empty, "Microsoft.ACE.OLEDB.12.0")
                            .Replace("#Persist Security Info#", "False");

                        break;

                    case SupportedDatabases.MSSQL:
                    case SupportedDatabases.DB2:
                        // MSSQL and DB2 share the ODBC connection type and the same argument
                        // order.
                        connectionType = SDDBConnection.DBConnectionType.Odbc;
                        // Windows authentication (MS SQL only) passes no user, so the string gets a trusted connection.
                        var windowsAuthentication = dbType == SupportedDatabases.MSSQL && chkWindowsAuthentication.Checked;
                        // Example: MSSQL with the box checked passes empty user and password
                        // whatever the fields hold, while DB2 always passes both, because the
                        // check box counts only for MSSQL.
                        connectionString = SDDBConnection.GetConnectionString(connectionType, dbType,
                            txtDatabase.Text, txtServer.Text, windowsAuthentication ? string.Empty : txtUsername.Text,
                            windowsAuthentication ? string.Empty : txtPassword.Text, txtPort.Text, string.Empty);

                        break;

                    case SupportedDatabases.MySQL:
                        connectionType = SDDBConnection.DBConnectionType.MySql;
                        connectionString = SDDBConnection.GetConnectionString(connectionType, dbType,
                            txtDatabase.Text, txtServer.Text, txtUsername.Text, txtPassword.Text, txtPort.Text, string.Empty);
                        break;

                    case SupportedDatabases.SQLite:
                        connectionType = SDDBConnection.DBConnectionType.Sqlite;
                        // SQLite, like Access, reads the file path and passes no server or port.
                        connectionString = SDDBConnection.GetConnectionString(connectionType, dbType,
                            txtDatabasePath.Text, string.Empty, txtUsername.Text, txtPassword.Text, string.Empty, string.Empty);
                        break;

                    case SupportedDatabases.PostgreSQL:
                        connectionType = SDDBConnection.DBConnectionType.Npgsql;
                        connectionString = SDDBConnection.GetConnectionString(connectionType, dbType,
                            txtDatabase.Text, txtServer.Text, txtUsername.Text, txtPassword.Text, txtPort.Text, string.Empty);
                        break;
                }

                if (!string.IsNullOrEmpty(connectionString))
                {
                    // Gets the same connection type that the matching case chose.
                    connection = SDDBConnection.GetConnection(connectionString, connectionType);
                }
            }
        }
        catch (Exception ex)
        {
            // The error is shown here and null is returned, so AcceptDbConnectionFromForm follows
            // it with its own warning about required fields.
            MessageBox.Show(ex.Message, "Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        return connection;


    }

    /// <summary>
    /// Declared async void, so callers cannot await it: it returns at the first await and reports
    /// the result only through UpdateStatus.
    /// </summary>
    private async void TestConnectionAsync(IDbConnection connection)
    {
        // With no connection the button keeps its current colour and tooltip.
        if (connection == null) return;

        // --- cache guard ---
        if (string.Equals(connection.ConnectionString, _lastTestedConnectionString, StringComparison.Ordinal))
            return;

        // cancel previous test
        _cts?.Cancel();
        // Each test gets its own source, so cancelling the next one cannot reach this test's
        // token.
        _cts = new CancellationTokenSource();

        // default color first
        btnTestConnection.BackColor = Color.Gold;

        // A new tester per call means the handler below is attached once, to this test only.
        var tester = new AsyncConnectionTester();

        tester.TestCompleted += (s, args) =>
        {
            // TestCompleted may arrive off the UI thread; Invoke moves UpdateStatus onto the
            // thread that owns the controls.
            if (InvokeRequired)
                Invoke(() => UpdateStatus(args.Success, args.Message));
            else
                UpdateStatus(args.Success, args.Message);
        };

        try
        {
            await tester.StartTestAsync(connection, 5, _cts.Token);
            // Reached only when the test did not throw, and stored whether it passed or failed. A
            // failed string that has not changed is therefore not retested on Leave until the
            // button is pressed.
            _lastTestedConnectionString = connection.ConnectionString; // mark as tested
        }
        catch (OperationCanceledException)
        {
            // A newer test cancelled this one and paints the button itself; the colour is left to it.
        }
    }

    /// <summary>
    /// On failure only the colour and tooltip change; the shared connection object keeps its
    /// earlier values.
    /// </summary>
    private void UpdateStatus(bool success, string message)
    {
        // The button is gold while a test runs, light green on success and red on failure. The
        // tooltip carries the tester's message.
        btnTestConnection.BackColor = success ? Color.LightGreen : Color.Red;
        sfToolTip1.SetToolTip(btnTestConnection, message);

        if (success)
        {
            // The saved values come from the fields as they are when the result arrives, rebuilt
            // here rather than taken from the tested connection.
            var conn = GetConnectionFromForm(); // build connection from form
            // If rebuilding returns null, the stored string becomes empty.
            _dbConnection.ConnectionString = conn?.ConnectionString ?? string.Empty;
            _dbConnection.DatabaseType = SDDBConnection.GetDatabaseFromConnection(conn);
            _dbConnection.ConnectionType = SDDBConnection.GetConnectionType(conn);
        }
    }




    /// <summary>
    ///     Accepts database connection information from the user interface.
    /// </summary>
    private void AcceptDbConnectionFromForm()
    {
        try
        {
            var connection = GetConnectionFromForm();

            // Null covers no type selected, a type with no build case, or a build that failed and
            // was already reported.
            if (connection == null)
            {
                MessageBox.Show("Please fill in all required fields.", "Connection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Not awaited; the test result arrives later through UpdateStatus.
            TestConnectionAsync(connection);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    ///     Controls the visibility of all relevant UI elements on the form.
    /// </summary>
    /// <param name="visible">If <c>true</c>, makes the UI elements visible; otherwise, hides them.</param>
    private void SetVisibleAll(bool visible)
    {
        // Leaves lblDatabase and txtDatabase alone, since the designer starts them hidden. Hiding
        // user and password here lasts only until the combo handler shows them again for any type.
        lblWindowsAuthentication.Visible = visible;
        chkWindowsAuthentication.Visible = visible;

        lblDatabasePath.Visible = visible;
        txtDatabasePath.Visible = visible;
        btnBrowsePath.Visible = visible;

        lblServer.Visible = visible;
        txtServer.Visible = visible;

        lblPort.Visible = visible;
        txtPort.Visible = visible;

        lblUser.Visible = visible;
        txtUsername.Visible = visible;

        lblPassword.Visible = visible;
        txtPassword.Visible = visible;
    }

    /// <summary>
    ///     Sets the values of the database connection fields in the form from provided values.
    /// </summary>
    private void FillFormFromDbConnection()
    {
        // Without a stored connection, the fields stay empty and hidden until the user picks a
        // type.
        if (_dbConnection == null) return;

        var connectionString = _dbConnection.ConnectionString;
        if (string.IsNullOrEmpty(connectionString))
            return;

        // since McpDBConnection has no param fields, we derive them from ConnectionString
        var connectionType = _dbConnection.ConnectionType;
        // A connection type of None skips both the fill and the first test.
        if (connectionType != SDDBConnection.DBConnectionType.None)
        {
            var connection = SDDBConnection.GetConnection(connectionString, connectionType);

            // The stored type's name matches the combo item text added in Load.
            cmbDatabase.SelectedItem = _dbConnection.DatabaseType.ToString();
            // Quote characters are stripped from each extracted value; for example, a server value
            // written as "db1" with quotes becomes db1.
            txtServer.Text = SDDBConnection.GetServerName(connection).Replace("\"", "");
            txtDatabase.Text = SDDBConnection.GetDatabase(connection).Replace("\"", "");
            txtUsername.Text = SDDBConnection.GetUserName(connection).Replace("\"", "");
            txtPassword.Text = SDDBConnection.GetUserPassword(connection).Replace("\"", "");
            txtDatabasePath.Text = SDDBConnection.GetPath(connection).Replace("\"", "");
            txtPort.Text = SDDBConnection.GetPort(connection).Replace("\"", "");
            chkWindowsAuthentication.Checked = SDDBConnection.IsTrustedConnection(connection);

            // Tests the stored settings as soon as the form opens, so the button colour shows at
            // once whether they still work.
            TestConnectionAsync(connection);
        }
    }


    /// <summary>
    ///     Handles the Load event of the frmDatabaseDialog form.
    ///     Initializes UI elements and populates the database type dropdown.
    /// </summary>
    private void frmDatabaseDialog_Load(object sender, EventArgs e)
    {
        // Theme, translation and title bar are set first; later lines override the button text and
        // tooltip theme.
        FormHelpers.SetVisualTheme(this, AppSettings.Current.VisualTheme);
        FormHelpers.TranslateForm(this, AppSettings.Current.Culture);
        FormHelpers.SetTitleBar(this, 0, AppSettings.Current.TitleBarIcon);

        cmbDatabase.Items.Clear();
        cmbDatabase.ImageList = ImageHelper.GetImageListFromRessourceManager(Images.DBImages.ResourceManager);

        var index = 0;
        // One item per enum name; the image index at the same position is the image whose key
        // equals that name, or -1 when the list has none.
        foreach (var databaseType in Enum.GetNames(typeof(SupportedDatabases)))
        {
            cmbDatabase.Items.Add(databaseType);
            cmbDatabase.ImageIndexes[index] = cmbDatabase.ImageList.Images.IndexOfKey(databaseType);
            index++;
        }
        // Everything is hidden before the fill, so only the selected type's fields become visible.
        SetVisibleAll(false);

        // Must follow the item loop, since it selects an item by its name.
        FillFormFromDbConnection();
        
        sfToolTip1.ThemeName = AppSettings.Current.VisualTheme.ToString();
        TooltipHelper.SetTooltipInfo(sfToolTip1, btnBrowsePath, AppStrings.BrowsePath);
        // Set after TranslateForm, so this text replaces the one the translation gave.
        btnTestConnection.Text = AppStrings.TestConnection;
        
        
    }

    /// <summary>
    ///     Handles the SelectedValueChanged event of the cmbDatabase control.
    ///     Updates the visibility of relevant text boxes and labels based on the selected database type.
    /// </summary>
    private void cmbDatabase_SelectedValueChanged(object sender, EventArgs e)
    {
        // An empty selection leaves visibility as it is.
        var selectedItem = cmbDatabase.SelectedItem?.ToString() ?? string.Empty;
        if (!string.IsNullOrEmpty(selectedItem))
        {
            // Everything type-specific is hidden first, and user and password are shown for every
            // type. The switch then adds the rest; for example, MySQL ends with user, password,
            // server, port and database.
            lblWindowsAuthentication.Visible = false;
            chkWindowsAuthentication.Visible = false;

            lblDatabase.Visible = false;
            txtDatabase.Visible = false;

            lblDatabasePath.Visible = false;
            txtDatabasePath.Visible = false;
            btnBrowsePath.Visible = false;

            lblServer.Visible = false;
            txtServer.Visible = false;

            lblPort.Visible = false;
            txtPort.Visible = false;

            lblUser.Visible = true;
            txtUsername.Visible = true;

            lblPassword.Visible = true;
            txtPassword.Visible = true;

            var dbType = (SupportedDatabases)Enum.Parse(typeof(SupportedDatabases), selectedItem);

            switch (dbType)
            {
                // File-based types show the path field and browse button, with no server, port or
                // database name.
                case SupportedDatabases.Access:
                    lblDatabasePath.Visible = true;
                    txtDatabasePath.Visible = true;
                    btnBrowsePath.Visible = true;
                    break;

                case SupportedDatabases.MSSQL:
                    lblWindowsAuthentication.Visible = true;
                    chkWindowsAuthentication.Visible = true;

                    lblServer.Visible = true;
                    txtServer.Visible = true;

                    lblPort.Visible = true;
                    txtPort.Visible = true;

                    lblDatabase.Visible = true;
                    txtDatabase.Visible = true;

                    break;

                case SupportedDatabases.MySQL:
                case SupportedDatabases.PostgreSQL:
                // Oracle gets the server fields here even though GetConnectionFromForm has no case
                // for it.
                case SupportedDatabases.Oracle:
                case SupportedDatabases.DB2:
                    lblServer.Visible = true;
                    txtServer.Visible = true;

                    lblPort.Visible = true;
                    txtPort.Visible = true;

                    lblDatabase.Visible = true;
                    txtDatabase.Visible = true;

                    break;

                case SupportedDatabases.SQLite:
                    lblDatabasePath.Visible = true;
                    txtDatabasePath.Visible = true;
                    btnBrowsePath.Visible = true;
                    break;
            }
        }
    }

    /// <summary>
    ///     Handles the Click event of btnTestConnection. Builds connectionString from form fields, and opens and closes the
    ///     database connection.
    /// </summary>
    private void btnTestConnection_Click(object sender, EventArgs e)
    {
        // The button always tests again, so the cache guard is cleared first.
        _lastTestedConnectionString = null;
        AcceptDbConnectionFromForm();
    }

    /// <summary>
    ///     Handles the Click event of the btnBrowsePath button.
    /// </summary>
    private void btnBrowsePath_Click(object sender, EventArgs e)
    {
        // Only Access and SQLite add filters; for any other type the list stays empty and no
        // dialog opens.
        var selectedItem = cmbDatabase.SelectedItem?.ToString() ?? string.Empty;
        if (!string.IsNullOrEmpty(selectedItem))
        {
            var openFileFilters = new List<string>();
            var dbType = (SupportedDatabases)Enum.Parse(typeof(SupportedDatabases), selectedItem);
            switch (dbType)
            {
                case SupportedDatabases.Access:
                    openFileFilters.Add("Access Database (*.mdb;*.accdb)|*.mdb;*.accdb");
                    openFileFilters.Add("Access Database (*.mde;*.accde)|*.mde;*.accde");
                    break;

                case SupportedDatabases.SQLite:
                    openFileFilters.Add("SQLite Database (*.sqlite)|*.sqlite");
                    openFileFilters.Add("SQLite Database (*.db)|*.db");
                    openFileFilters.Add("All Files (*.*)|*.*");
                    break;
            }

            if (openFileFilters.Count > 0)
            {
                using (var openFileDialog = new OpenFileDialog())
                {
                    // Filter pairs are joined with "|". SQLite gives three pairs, and the first
                    // pair is the default selection.
                    openFileDialog.Filter = string.Join("|", openFileFilters);
                    openFileDialog.Title = "Select Database File";

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        txtDatabasePath.Text = openFileDialog.FileName;
                        // Choosing a file tests at once instead of waiting for the path field's
                        // Leave event.
                        AcceptDbConnectionFromForm();
                    }
                }
            }
        }
    }

    /// <summary>
    /// All Leave handlers take the same path: rebuild and test. The cache guard skips the test when
    /// the resulting string has not changed.
    /// </summary>
    private void txtUsername_Leave(object sender, EventArgs e)
    {
        AcceptDbConnectionFromForm();
    }

    private void txtPassword_Leave(object sender, EventArgs e)
    {
        AcceptDbConnectionFromForm();
    }

    private void txtServer_Leave(object sender, EventArgs e)
    {
        AcceptDbConnectionFromForm();
    }

    private void txtDatabase_Leave(object sender, EventArgs e)
    {
        AcceptDbConnectionFromForm();
    }

    private void txtDatabasePath_Leave(object sender, EventArgs e)
    {
        AcceptDbConnectionFromForm();
    }

    /// <summary>
    /// Tests again straight away, since for MSSQL the box decides whether user and password go into
    /// the string.
    /// </summary>
    private void chkWindowsAuthentication_CheckedChanged(object sender, EventArgs e)
    {
        AcceptDbConnectionFromForm();
    }

    private void txtPort_Leave(object sender, EventArgs e)
    {
        AcceptDbConnectionFromForm();
    }

    private void frmDatabaseDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Save window state before closing
        DorreRel.Services.WindowStateManager.SaveWindowState(this);
    }

    private void frmDatabaseDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
        // Help opens the same way wherever the request comes from on the form.
        AppSettings.Current.ShowHelp();
    }
}
