/*
 * Lets a user fill in input parameters for one MCP function's SQL query, run it against the
 * configured database connection, and view the first result table. The constructor restores the
 * saved window state, and Load applies theme, title and tooltip before SetupGrid builds the
 * parameter grid and binds the function's parameters. Clicking the test button checks the function
 * and connection settings, puts the grid's values into the SQL, fills a DataSet and binds its
 * first table to the result grid. The button image shows pending, success or failure, and the
 * window state is saved again on closing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.WinForms.DataGrid.Enums;
using RaltaVik.Mcp;
using RaltaVik.Helpers;
using ZallaFen.DBConnection;
using SDTranslation.Images;
using SDTranslation.Strings;
using DorreRel.Helpers;

namespace DorreRel.Forms
{
    public partial class frmMCPFunctionTest : Syncfusion.WinForms.Controls.SfForm
    {
        /// <summary>
        /// May be null; the parameter grid then stays unbound and the test button only shows a
        /// warning.
        /// </summary>
        private McpFunction? _function;
        /// <summary>
        /// Never null after construction; its DBConnection supplies the connection string and type
        /// for each test run.
        /// </summary>
        private McpConfig _config;

        public frmMCPFunctionTest(McpConfig config, McpFunction? function)
        {
            // Runs before RestoreWindowState so the saved state overrides the size and position
            // set by the designer code.
            InitializeComponent();
            _config = config ?? throw new ArgumentNullException(nameof(config));
            _function = function;
            DorreRel.Services.WindowStateManager.RestoreWindowState(this);
        }

        /// <summary>
        /// Builds the columns by hand with AutoGenerateColumns off; each MappingName must match a
        /// property of the bound parameter objects for its cells to show values.
        /// </summary>
        private void SetupGrid()
        {
            sfDataGrid1.SuspendLayout();
            sfDataGrid1.Columns.Clear();
            sfDataGrid1.AutoGenerateColumns = false;

            // The combo lists every DbType member, so any parameter type can be picked.
            var comboTypeColumn = new Syncfusion.WinForms.DataGrid.GridComboBoxColumn
            {
                MappingName = "Type",
                HeaderText = AppStrings.ColumnType,
                DataSource = Enum.GetValues(typeof(DbType)),
                Width = 200,
            };
            // Columns appear in the order they are added: Name, Type, Description, Value.
            sfDataGrid1.Columns.Add(new Syncfusion.WinForms.DataGrid.GridTextColumn { MappingName = "Name", HeaderText = AppStrings.ParameterName, Width = 300 });
            sfDataGrid1.Columns.Add(comboTypeColumn);
            sfDataGrid1.Columns.Add(new Syncfusion.WinForms.DataGrid.GridTextColumn { MappingName = "Description", HeaderText = AppStrings.Description });
            sfDataGrid1.Columns.Add(new Syncfusion.WinForms.DataGrid.GridTextColumn { MappingName = "Value", HeaderText = AppStrings.Value });

            sfDataGrid1.AutoSizeColumnsMode = AutoSizeColumnsMode.AllCellsWithLastColumnFill;
            // Overrides the designer's read-only setting so users can type values that
            // btnTest_Click later reads back.
            sfDataGrid1.AllowEditing = true;
            sfDataGrid1.AllowSorting = true;
            sfDataGrid1.AllowFiltering = true;
            sfDataGrid1.ResumeLayout();

            // Load also calls FillGrid again through FillForm; by then the parameters are already
            // set, so that call only rebinds the same collection.
            FillGrid();
        }

        private void FillGrid()
        {
            if (_function != null)
            {
                if (_function.InputParameters == null || _function.InputParameters.Count == 0)
                {
                    // The extracted parameters are stored back on the function, so extraction runs
                    // once per query with parameters and typed values stay on that object.
                    _function.InputParameters = McpFunctionHelper.ExtractInputParameters(_function, AppSettings.Current.SchemaList);
                }
                // Binds the function's own collection, so grid edits change those parameter
                // objects directly.
                sfDataGrid1.DataSource = _function.InputParameters;
            }
        }

        private void FillForm()
        {
            if (_function == null) return;
            FillGrid();
        }

        /// <summary>
        /// null shows the neutral validate image, true the check image and false the error image.
        /// </summary>
        private void SetImages(bool? success)
        {
            if (!success.HasValue)
            {
                btnTest.Image = AppImages.Validate;
            }
            else
            {
                if (success.Value)
                {
                    btnTest.Image = AppImages.Check;
                }
                else
                {
                    btnTest.Image = AppImages.Error;
                }
            }
        }

        private void frmMCPFunctionTest_Load(object sender, EventArgs e)
        {
            BriraLio.Helpers.FormHelpers.SetVisualTheme(this, AppSettings.Current.VisualTheme);
            // GetHicon returns an unmanaged icon handle, which is passed to DestroyIconOnClose
            // together with the form.
            var hIcon = AppImages.Validate.GetHicon();
            BriraLio.Helpers.FormHelpers.SetTitleBar(this, 0, System.Drawing.Icon.FromHandle(hIcon));
            this.DestroyIconOnClose(hIcon);
            BriraLio.Helpers.FormHelpers.TranslateForm(this, AppSettings.Current.Culture);

            // 56 by 56 leaves a small margin inside the 60 by 60 button.
            btnTest.ImageSize = new System.Drawing.Size(56, 56);
            SetImages(null);

            // With no function the label ends in an empty tool name.
            lblInput.Text = AppStrings.InputParameter + ": " + (_function != null ? _function.ToolName : "");
            lblResult.Text = AppStrings.Result + ": ";

            sfToolTip1.ThemeName = AppSettings.Current.VisualTheme.ToString();
            RalviNor.TooltipHelper.SetTooltipInfo(sfToolTip1, btnTest, AppStrings.TestConnection);

            // Columns must exist before data is bound, so SetupGrid runs first.
            SetupGrid();
            FillForm();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            IDbConnection? con = null;
            try
            {
                // All three guards show the same warning and leave the button image unchanged.
                if (_function == null)
                {
                    MessageBoxAdv.Show(this, AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (_config.DBConnection == null)
                {
                    MessageBoxAdv.Show(this, AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (string.IsNullOrEmpty(_config.DBConnection.ConnectionString))
                {
                    MessageBoxAdv.Show(this, AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Clears any earlier success or error image before the new run.
                SetImages(null);

                con = SDDBConnection.GetConnection(_config.DBConnection.ConnectionString, _config.DBConnection.ConnectionType);
                if (con == null)
                {
                    SetImages(false);
                    MessageBoxAdv.Show(this, AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SDDBConnection.EnsureOpen(con);

                var mcpDbConnection = new McpDBConnection
                {
                    ConnectionString = _config.DBConnection.ConnectionString,
                    ConnectionType = _config.DBConnection.ConnectionType
                };
                // Reads the parameter values from the grid's DataSource, so whatever the user
                // typed into sfDataGrid1 is used.
                var sql = McpFunctionHelper.ReplaceFunctionParameters(_function.SqlQuery, (BulkObservableCollection<McpFunctionParameter>?)sfDataGrid1.DataSource, mcpDbConnection);
                var ds = new DataSet();
                SDDBConnection.GetAdapter(con, sql).Fill(ds);

                // Only the first table is shown; if the query returns no result set, Tables[0]
                // throws and the catch reports a failure.
                sfDataGrid2.DataSource = ds.Tables[0];
                sfDataGrid2.AutoGenerateColumnsMode = AutoGenerateColumnsMode.RetainOld;
                sfDataGrid2.AutoGenerateColumnsForCustomType = true;
                sfDataGrid2.AutoGenerateColumnsModeForCustomType = AutoGenerateColumnsModeForCustomType.Parent;
                sfDataGrid2.AutoGenerateColumns = true;
                sfDataGrid2.Refresh();

                // Closes the connection on the success path; the catch handles it on failure.
                con.Close();

                SetImages(true);
            }
            catch (Exception ex)
            {
                // Every exception, including a connection or query error, marks the run as failed
                // and shows its message. An opened connection is closed here too.
                con?.Close();
                SetImages(false);
                MessageBoxAdv.Show(this, AppStrings.ErrorSavingFile + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmMCPFunctionTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with RestoreWindowState in the constructor, so the next opening reuses this
            // size and position.
            DorreRel.Services.WindowStateManager.SaveWindowState(this);
        }

        private void frmMCPFunctionTest_HelpRequested(object? sender, HelpEventArgs hlpevent)
        {
            // Handles the form's help request by calling AppSettings.Current.ShowHelp.
            AppSettings.Current.ShowHelp();
        }
    }
}
