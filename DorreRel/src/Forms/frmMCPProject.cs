/*
 * Edits an McpConfig that the caller passes in and that the form changes in place. The load
 * handler sets theme, images and grid columns, fills the text boxes and grid from the config, and
 * then reads the database schema into AppSettings.Current. Before a function dialog opens, the
 * typed fields are copied back into the config, and adds, edits and deletes act on
 * _config.Functions directly and then rebind the grid. The database button replaces the config's
 * connection and reads the schema again. Nothing reaches disk until Save writes the config to a
 * file the user picks.
 */
using DorreRel.Services;
using RaltaVik.Mcp;
using RaltaVik.Ressources;
using RalviNor;
using BriraLio.Helpers;
using SDTranslation.Images;
using SDTranslation.Strings;
using Syncfusion.WinForms.Controls;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Events;
using ZallaFen;
using ZallaFen.DBConnection;
using DorreRel.Helpers;

namespace DorreRel.Forms
{
    /// <summary>
    /// Edits one MCP project: name, version, port, server path, database connection,
    /// authentication and the list of functions. The config is changed in place and written to
    /// a project file only by Save.
    /// </summary>
    public partial class frmMCPProject : SfForm
    {
        /// <summary>
        /// The same object the caller handed in, never replaced, so every change made here is
        /// visible to the caller even when nothing is saved.
        /// </summary>
        private McpConfig _config;

        public frmMCPProject(McpConfig config)
        {
            InitializeComponent();
            _config = config ?? throw new ArgumentNullException(nameof(config));

            // Runs after InitializeComponent, whose ClientSize of 1000 by 800 would otherwise be
            // applied over the restored state.
            WindowStateManager.RestoreWindowState(this);
        }

        /// <summary>
        /// Copies the text fields into the config. A port that is no number becomes 0.
        /// </summary>
        private void AcceptConfigFromForm()
        {
            _config.ProjectName = txtProjectName.Text;
            _config.Version = txtVersion.Text;
            _config.Port = DataHandlerBase.CInt(txtPort.Text);
            _config.ServerPath = txtServerPath.Text;
        }

        private void FillForm()
        {
            txtProjectName.Text = _config.ProjectName;
            txtVersion.Text = _config.Version;
            // A port that failed to parse was stored as 0, so it comes back here as "0" rather
            // than as the text that was typed.
            txtPort.Text = _config.Port.ToString();
            txtServerPath.Text = _config.ServerPath;

            FillGrid();
        }

        private void SetupGrid()
        {
            sfDataGrid1.SuspendLayout();
            // Clearing first keeps columns from being doubled if setup runs again, and with
            // generation off only the two columns below appear.
            sfDataGrid1.Columns.Clear();
            sfDataGrid1.AutoGenerateColumns = false;

            // MappingName binds by property name of the list items, here the ToolName and
            // Description of each McpFunction.
            sfDataGrid1.Columns.Add(new GridTextColumn()
            {
                MappingName = "ToolName",
                HeaderText = AppStrings.FunctionName,
                Width = 300
            });
            sfDataGrid1.Columns.Add(new GridTextColumn()
            {
                MappingName = "Description",
                HeaderText = AppStrings.Description
            });

            sfDataGrid1.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.AllCellsExceptHeader;
            sfDataGrid1.AllowEditing = false;
            sfDataGrid1.AllowSorting = true;
            sfDataGrid1.ResumeLayout();
        }

        /// <summary>
        /// Binds the grid to the config's own list again, so a function edited in place shows
        /// its new values.
        /// </summary>
        private void FillGrid()
        {
            // A config without a function list gets an empty one, so the Add and Delete handlers
            // can use the list without null checks.
            _config.Functions ??= new();
            sfDataGrid1.DataSource = null;
            sfDataGrid1.DataSource = _config.Functions;
        }

        /// <summary>
        /// Reads tables and views of the project's database into the settings, where the SQL
        /// editor of frmMCPFunction takes them from. Without a connection the schema stays empty.
        /// </summary>
        private async Task ReadDatabaseSchemaAsync()
        {
            // Resetting first means that a missing or failing connection leaves no schema of an
            // earlier connection behind.
            AppSettings.Current.ResetSchemaAnalyzer();

            McpDBConnection dbConnection = _config.DBConnection;
            // Returning before the try skips both the wait cursor and the error box when there is
            // no usable connection.
            if (dbConnection == null || dbConnection.ConnectionType == SDDBConnection.DBConnectionType.None || string.IsNullOrEmpty(dbConnection.ConnectionString))
                return;

            try
            {
                Cursor = Cursors.WaitCursor;
                var connection = SDDBConnection.GetConnection(dbConnection.ConnectionString, dbConnection.ConnectionType);
                var schemaAnalyzer = new SchemaAnalyzer(connection, true);
                await schemaAnalyzer.AnalyzeSchemaAsync();
                // The analyzer leaves the connection open.
                connection.Close();

                // Stored only after the analysis finished, so an exception leaves the settings in
                // their reset state.
                AppSettings.Current.SchemaAnalyzer = schemaAnalyzer;
            }
            catch (Exception ex)
            {
                // Errors are shown here rather than thrown, because both callers are async void
                // handlers, where an escaping exception would go straight to the UI thread.
                MessageBoxAdv.Show(this, AppStrings.ErrorDatabaseDialog + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the cursor on success and on error alike.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Takes the fields into the config and writes it as a project file. The connection
        /// string is stored encrypted by McpDBConnection.
        /// </summary>
        public bool SaveProject(string fileName)
        {
            // Public callers also get the values currently in the text boxes; the result is
            // whatever ToJSON reports.
            AcceptConfigFromForm();
            return _config.ToJSON(fileName);
        }

        private async void frmMCPProject_Load(object sender, EventArgs e)
        {
            this.SetVisualTheme(AppSettings.Current.VisualTheme);
            this.TranslateForm(AppSettings.Current.Culture);
            // GetHicon creates an unmanaged icon handle that Icon.FromHandle does not take
            // ownership of, so the handle is passed on to DestroyIconOnClose.
            var hIcon = AppImages.ServerEdit.GetHicon();
            this.SetTitleBar(0, Icon.FromHandle(hIcon));
            this.DestroyIconOnClose(hIcon);

            // 56 by 56 images fit the 60 by 60 Add, Edit, Delete and Save buttons with 2 pixels to
            // spare on each side.
            Size size = new Size(56, 56);
            btnAdd.ImageSize = size;
            btnEdit.ImageSize = size;
            btnDelete.ImageSize = size;
            btnSave.ImageSize = size;
            btnAuthentication.ImageSize = size;

            btnAdd.Image = AppImages.Add;
            btnEdit.Image = AppImages.ServerEdit;
            btnDelete.Image = AppImages.Delete;
            btnSave.Image = AppImages.Check;
            btnAuthentication.Image = AppImages.Authentication;

            sfToolTip1.ThemeName = AppSettings.Current.VisualTheme.ToString();
            sfToolTip1.SetTooltipInfo(btnAdd, AppStrings.Add);
            sfToolTip1.SetTooltipInfo(btnEdit, AppStrings.Edit);
            sfToolTip1.SetTooltipInfo(btnDelete, AppStrings.Delete);
            sfToolTip1.SetTooltipInfo(btnSave, AppStrings.Save);

            // Columns are set up before FillForm binds the data, since SetupGrid is what turns
            // generated columns off.
            SetupGrid();
            FillForm();

            // A project opened from a file brings its connection, so the SQL editor gets the
            // schema without opening the database dialog first.
            await ReadDatabaseSchemaAsync();
        }

        private async void btnDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog writes a tested connection into the project's own DBConnection.
                using (var dialog = new frmDatabaseDialog(_config.DBConnection))
                {
                    // The connection is taken from the dialog however it was closed, and the
                    // schema is read again afterwards in either case.
                    dialog.ShowDialog(this);
                    _config.DBConnection = dialog.DBConnection;
                }

                await ReadDatabaseSchemaAsync();
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show(this, AppStrings.ErrorDatabaseDialog + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAuthentication_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog keeps _config.AuthSettings in step with its fields.
                using var dialog = new frmAuthenticationDialog(_config);
                // The dialog works on _config itself, so nothing needs to be copied back here.
                dialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show(this, "Error opening authentication dialog: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // frmMCPFunction receives the whole config, so the fields are copied first to give
                // it the values as currently typed rather than as last loaded.
                AcceptConfigFromForm();

                // The new function joins the list only when its dialog closes with OK.
                using var dialog = new frmMCPFunction(_config, new McpFunction());
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _config.Functions.Add(dialog.Function);
                    FillGrid();
                }
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show(this, "Error opening new function dialog: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EditSelectedFunction();
        }

        private void sfDataGrid1_CellDoubleClick(object sender, CellClickEventArgs e)
        {
            EditSelectedFunction();
        }

        /// <summary>
        /// frmMCPFunction changes the selected function in place.
        /// </summary>
        private void EditSelectedFunction()
        {
            try
            {
                // The type pattern also fails on null, so an empty selection gets the same
                // warning.
                if (sfDataGrid1.SelectedItem is not McpFunction function)
                {
                    MessageBoxAdv.Show(this, AppStrings.NothingSelected, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Same reason as in Add: the function dialog sees the current field values.
                AcceptConfigFromForm();

                using (var dialog = new frmMCPFunction(_config, function))
                {
                    dialog.ShowDialog(this);
                }
                // Rebinding runs whatever way the dialog closed, since any change it made is
                // already in the function object.
                FillGrid();
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show(this, "Error opening edit function dialog: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (sfDataGrid1.SelectedItem is not McpFunction function)
            {
                MessageBoxAdv.Show(this, AppStrings.NothingSelected, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only the in-memory list changes; the file keeps the function until the next Save.
            _config.Functions.Remove(function);
            FillGrid();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                using SaveFileDialog saveFileDialog = new();
                saveFileDialog.Filter = $"{AppStrings.MCPProjectFiles} (*.{Static_Strings.JSONConfigExtension})|*.{Static_Strings.JSONConfigExtension}|{AppStrings.AllFiles} (*.*)|*.*";
                // The suggested name is the typed project name plus the extension, for example
                // "Weather" becomes "Weather." followed by the extension; an empty name leaves
                // only the dot and the extension.
                saveFileDialog.FileName = txtProjectName.Text + "." + Static_Strings.JSONConfigExtension;

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The text fields are taken over only here, when the user confirms a file;
                    // cancelling leaves the config unchanged by this handler.
                    SaveProject(saveFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show(this, AppStrings.ErrorSavingFile + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmMCPProject_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether or not the project was saved.
            WindowStateManager.SaveWindowState(this);
        }

        private void frmMCPProject_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens the general help, not a page for this form.
            AppSettings.Current.ShowHelp();
        }
    }
}
