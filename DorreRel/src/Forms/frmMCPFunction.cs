/*
 * Edits one MCP function (name, description and SQL query) in a themed dialog. Load styles the
 * form, attaches SQL intellisense to the editor and, when a function was passed in, fills the
 * controls from it. Each button first copies the controls back into the same `_function` object
 * through `AcceptFunctionFromForm`, then opens a dialog for input parameters, one for return
 * fields or one for a test run. Accept also fills empty parameter lists and closes with OK, and
 * the caller reads the edited object through `Function`.
 */
using Syncfusion.WinForms.Controls;
using System;
using System.Windows.Forms;
using RaltaVik.Mcp;
using SDTranslation.Images;
using RalviNor;
using RalviNor.SqlIntellisense;
using BriraLio.Helpers;
using System.Text.Json;
using RaltaVik.Helpers;
using DorreRel.Services;
using DorreRel.Helpers;

namespace DorreRel.Forms
{
    public partial class frmMCPFunction : SfForm
    {
        /// <summary>
        /// May be null. Every button handler then shows a warning and returns, and Load leaves the
        /// controls with their designer values.
        /// </summary>
        private McpFunction _function;
        private McpConfig _config;
        /// <summary>
        /// Stays true until the end of Load; while set, `AcceptFunctionFromForm` returns without
        /// writing to `_function`.
        /// </summary>
        private bool _isFormLoading = true;
        /// <summary>
        /// One provider per form: `SetupSQLEditor` attaches it to the editor and sets its popup
        /// appearance.
        /// </summary>
        private SqlIntellisenseProvider _sqlIntellisenseProvider = new SqlIntellisenseProvider();

        /// <summary>
        /// `config` is required and passed on to the test dialog; `function` may be null. Window
        /// state is restored after `InitializeComponent`, so the restored state is applied over the
        /// designer values.
        /// </summary>
        public frmMCPFunction(McpConfig config, McpFunction function)
        {
            InitializeComponent();

            // Restore window state
            WindowStateManager.RestoreWindowState(this);

            _config = config ?? throw new ArgumentNullException(nameof(config));
            _function = function;
        }

        public McpFunction Function
        {
            // Returns the same object the form edits, so after OK the caller sees the values
            // written by the buttons.
            get { return _function; }
        }

        private void SetupSQLEditor()
        {
            // Define font style for both editor and intellisense
            var editorFont = new System.Drawing.Font("Consolas", 14);
            // The popup uses a smaller font (12) than the editor text (14).
            var intellisenseFont = new System.Drawing.Font("Consolas", 12);

            // Layout is suspended while fonts and intellisense are applied, then resumed and
            // repainted at the end.
            sqlEditControl.SuspendLayout();
            
            // Enable SQL intellisense with the schema list
            _sqlIntellisenseProvider.AttachToEditControl(sqlEditControl, AppSettings.Current.SchemaList);
            
            // Apply font to all editor areas - main text area and margins
            sqlEditControl.UserMarginTextFont = editorFont;
            sqlEditControl.Font = editorFont;
            sqlEditControl.LineNumbersFont = editorFont;
            sqlEditControl.ColumnGuidesMeasuringFont = editorFont;
            sqlEditControl.WordWrapColumnMeasuringFont = editorFont;
            
            // Configure intellisense popup appearance with proper font and size
            var appearance = new SqlIntellisenseAppearance
            {
                Font = intellisenseFont,
                ContextChoiceSize = new System.Drawing.Size(500, 300)
            };
            // The completion list is drawn 500 by 300 pixels in the popup font.
            _sqlIntellisenseProvider.ConfigureContextChoiceAppearance(appearance);
            
            // Apply font through EditControlHelper for SQL language
            sqlEditControl.ApplyFont(editorFont, System.Drawing.FontStyle.Regular, "sql");
            
            sqlEditControl.ResumeLayout();
            sqlEditControl.Refresh();
        }

        /// <summary>
        /// Copies the three controls into `_function`. Only when `generateParameters` is true,
        /// empty input or return lists are extracted from the SQL and the schema list. Lists that
        /// already have entries are kept, even if the SQL text has changed since they were built.
        /// </summary>
        private void AcceptFunctionFromForm(bool generateParameters = false)
        {
            // Blocks writes while Load is still running.
            if (_isFormLoading)
            {// Don't do anything --- avoid extracting params when loading 
                return;
            }

            // Update function with form values
            _function.SqlQuery = sqlEditControl.Text;
            _function.ToolName = txtName.Text;
            _function.Description = txtDescription.Text;

            // Extract parameters after reading the SQL text
            if (generateParameters)
            {
                // For example, if InputParameters is null or has 0 items it is rebuilt from the
                // query, while a list with 3 items is left unchanged.
                if (_function.InputParameters == null || _function.InputParameters?.Count == 0)
                {                
                    _function.InputParameters = McpFunctionHelper.ExtractInputParameters(_function, AppSettings.Current.SchemaList);
                }
                if (_function.ReturnFields == null || _function.ReturnFields?.Count == 0)
                {
                    _function.ReturnFields = McpFunctionHelper.ExtractReturnFields(_function, AppSettings.Current.SchemaList);
                }
            }
        }

        private void frmMCPFunction_Load(object sender, EventArgs e)
        {
            // Set theme and translate form
            this.SetVisualTheme(AppSettings.Current.VisualTheme);
            this.TranslateForm(AppSettings.Current.Culture);
            // `GetHicon` creates a native icon handle; `DestroyIconOnClose` releases it when the
            // form closes.
            var hIcon = AppImages.Settings.GetHicon();
            this.SetTitleBar(default, System.Drawing.Icon.FromHandle(hIcon));
            this.DestroyIconOnClose(hIcon);

            ////////
            //////// Setup Buttons and tooltips
            ////////
            btnAccept.ImageSize = new System.Drawing.Size(56, 56);
            btnParameters.ImageSize = new System.Drawing.Size(56, 56);
            btnParameterOutput.ImageSize = new System.Drawing.Size(56, 56);
            btnValidate.ImageSize = new System.Drawing.Size(56, 56);

            // Set Icons for buttons
            btnAccept.Image = AppImages.Check;
            btnParameters.Image = AppImages.Parameter;
            btnParameterOutput.Image = AppImages.OutputParameter;
            btnValidate.Image = AppImages.Validate;

            // Initialize tooltip
            sfToolTip1.ThemeName = AppSettings.Current.VisualTheme.ToString();
            sfToolTip1.SetTooltipInfo(btnParameterOutput, SDTranslation.Strings.AppStrings.OutputParameter);
            sfToolTip1.SetTooltipInfo(btnParameters, SDTranslation.Strings.AppStrings.InputParameter);
            // The validate button's tooltip uses the test-connection text.
            sfToolTip1.SetTooltipInfo(btnValidate, SDTranslation.Strings.AppStrings.TestConnection);


            // Setup SQL editor with intellisense
            SetupSQLEditor();

            // Load function data if updating
            if (_function != null) 
            {
                txtName.Text = _function.ToolName;
                txtDescription.Text = _function.Description;
                // The editor shows the stored query; with no function it keeps the text set in
                // `InitializeComponent`.
                sqlEditControl.Text = _function.SqlQuery;                

            }
      
            // Cleared last; from here on `AcceptFunctionFromForm` writes the controls back into
            // `_function`.
            _isFormLoading = false;
        }

        /// <summary>
        /// Without a function it warns and stays open. Otherwise it writes the fields, fills empty
        /// parameter lists, and closes with OK. If no return fields could be found it still closes,
        /// after showing a warning.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (_function == null)
            {
                MessageBoxAdv.Show(this, SDTranslation.Strings.AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            AcceptFunctionFromForm(true);

            // `Function` is the same object as `_function`, so this checks the lists just filled.
            if ((Function.ReturnFields == null || Function.ReturnFields?.Count == 0))
            {
                MessageBoxAdv.Show(this, SDTranslation.Strings.AppStrings.ConfigurationNotSet + " : " + SDTranslation.Strings.AppStrings.OutputParameter, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// Saves the current text, builds input parameters only when the list is null or empty,
        /// then opens `frmMCPParameters` in input mode (true). Any exception from extraction or
        /// from the dialog is shown in an error box instead of propagating.
        /// </summary>
        private void btnParameters_Click(object sender, EventArgs e)
        {
            try
            {
                if (_function == null)
                {
                    MessageBoxAdv.Show(this, SDTranslation.Strings.AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                AcceptFunctionFromForm();

                if (_function.InputParameters == null || _function.InputParameters?.Count == 0)
                {
                    _function.InputParameters = McpFunctionHelper.ExtractInputParameters(_function, AppSettings.Current.SchemaList);
                }

                // `using` disposes the dialog once the modal `ShowDialog` returns.
                using var dialog = new frmMCPParameters(_function, true);
                dialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show(this, SDTranslation.Strings.AppStrings.ErrorDatabaseDialog + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as the input button, but for return fields, and it opens the dialog with
        /// false.
        /// </summary>
        private void btnParameterOutput_Click(object sender, EventArgs e)
        {
            try
            {
                if (_function == null)
                {
                    MessageBoxAdv.Show(this, SDTranslation.Strings.AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                AcceptFunctionFromForm();

                if (_function.ReturnFields == null || _function.ReturnFields?.Count == 0)
                {
                    _function.ReturnFields = McpFunctionHelper.ExtractReturnFields(_function, AppSettings.Current.SchemaList);
                }

                using var dialog = new frmMCPParameters(_function, false);
                dialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show(this, SDTranslation.Strings.AppStrings.ErrorDatabaseDialog + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
        }

        /// <summary>
        /// Writes the current text into the function, then opens the test dialog with the config
        /// and the function. Unlike the other buttons, nothing is extracted here.
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            try
            {
                if (_function == null)
                {
                    MessageBoxAdv.Show(this, SDTranslation.Strings.AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                AcceptFunctionFromForm();

                using var dialog = new frmMCPFunctionTest(_config, _function);
                dialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show(this, SDTranslation.Strings.AppStrings.ErrorDatabaseDialog + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves the window state on close; the constructor restores it when the form is next
        /// created.
        /// </summary>
        private void frmMCPFunction_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save window state
            WindowStateManager.SaveWindowState(this);
        }

        private void frmMCPFunction_HelpRequested(object sender, HelpEventArgs hlpevent)
        {            
            AppSettings.Current.ShowHelp();            
        }
    }
}
