/*
 * Main window of a WinForms dashboard that opens the dialogs for creating, editing, deploying and
 * running MCP server projects. On load it applies the theme and culture from AppSettings.Current,
 * sets the title bar icon, checks the license and starts loading a function catalog in the
 * background. It then assigns button images, sizes them, sets tooltips and builds the window
 * title. The four action buttons fill a 2x2 table, and resizing the form sizes their images again.
 * Window placement is restored in the constructor and saved while closing, and the settings are
 * saved once the form has closed.
 */
using DorreRel.Services;
using RaltaVik.Mcp;
using RaltaVik.Ressources;
using Syncfusion.WinForms.Controls;
using RalviNor;
using SDTranslation.Images;
using System.Diagnostics;
using System.Drawing;
using BriraLio.Helpers;
using SDTranslation.Strings;
using LanveLin;
using Static_Strings = RaltaVik.Ressources.Static_Strings;

namespace DorreRel.Forms
{
    /// <summary>
    /// Derives from the Syncfusion SfForm, whose Style property the designer code sets.
    /// </summary>
    public class frmMainDashBoard : SfForm
    {
        #region Componentss
        /// <summary>
        /// Container that owns sfToolTip1 and is disposed in Dispose together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Syncfusion.WinForms.Controls.SfButton btnSettings;
        /// <summary>
        /// Its theme and the texts for all five buttons are set in SetTooltips, which runs on load
        /// and again after the settings dialog closes.
        /// </summary>
        private Syncfusion.Windows.Forms.SfToolTip sfToolTip1;
        /// <summary>
        /// Holds only the four action buttons. btnSettings is added to the form directly, so
        /// SetButtonImageSizes never reaches it and it keeps the fixed image size set in Load.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        private SfButton btnNewServer;
        private SfButton btnEditServer;
        private SfButton btnTestServer;
        private SfButton btnDeployServer;
        #endregion

        #region Constructors
        public frmMainDashBoard()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the designer's ClientSize and CenterScreen
            // defaults cannot overwrite the restored placement.
            WindowStateManager.RestoreWindowState(this);
        }
        #endregion

        #region Form
        private void MainDashBoard_FormClosed(object sender, FormClosedEventArgs e)
        {
            // FormClosed fires after FormClosing, so the window state is captured before the
            // settings are saved here.
            AppSettings.Save(AppSettings.Current);
        }
        private void MainDashBoard_Load(object sender, EventArgs e)
        {
            // Initialize Project
            Syncfusion.Windows.Forms.SkinManager.ApplicationVisualTheme = AppSettings.Current.VisualTheme.ToString();
            this.SetVisualTheme(AppSettings.Current.VisualTheme);
            this.TranslateForm(AppSettings.Current.Culture);
            // Converts the bitmap's icon handle and stores it on the shared settings so that
            // SetTitleBar on the following lines can use it.
            AppSettings.Current.TitleBarIcon = Icon.FromHandle(AppImages.MainApp.GetHicon());
            // Runs before SetTitle at the end of this method, which reads CustomerName and
            // DemoValidUntil from the same settings object.
            AppSettings.Current.CheckLicense();
            this.SetTitleBar(0, AppSettings.Current.TitleBarIcon);

            // Load the function catalog in the background
            SqlFunctionCatalog.LoadBackground("LanveLin.Resources.functions.json");

            btnEditServer.Image = AppImages.ServerEdit;
            btnNewServer.Image = AppImages.ServerNew;
            btnDeployServer.Image = AppImages.ServerDeploy;
            btnTestServer.Image = AppImages.ServerPlay;
            // Fixed 56x56 image inside the 60x60 button. The table buttons get their sizes from
            // SetButtonImageSizes instead.
            btnSettings.ImageSize = new Size(56, 56);
            btnSettings.Image = AppImages.Settings;

            SetButtonImageSizes();

            SetTooltips();

            SetTitle();
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // ShowDialog is modal, so the lines after it run only once the user has closed the
                // dialog, and the chosen theme and culture are then applied to this form.
                using (var settingsDialog = new frmSettingsDialog())
                    settingsDialog.ShowDialog(this);

                this.SetVisualTheme(AppSettings.Current.VisualTheme);
                this.TranslateForm(AppSettings.Current.Culture);

                AppSettings.ApplyCulture(AppSettings.Current.Language);

                // AppStrings.Culture is set before SetTooltips and SetTitle so the tooltip texts
                // come from the selected culture.
                AppStrings.Culture = AppSettings.Current.Culture;
                SetTooltips();
                SetTitle();
            }
            catch (Exception ex)
            {
                // Any failure in the dialog or in the re-apply steps is shown in a message box
                // instead of propagating out of the click handler.
                Syncfusion.Windows.Forms.MessageBoxAdv.Show(this, "Error opening settings dialog: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void frmMainDashBoard_SizeChanged(object sender, EventArgs e)
        {
            SetButtonImageSizes();
        }

        private void btnNewServer_Click(object sender, EventArgs e)
        {
            try
            {
                // A new project starts with a fixed name and version, the port from the settings
                // and an empty function list.
                var config = new McpConfig
                {
                    ProjectName = "New MCP Project",
                    Version = "1.0.0",
                    Port = AppSettings.Current.Port,
                    Functions = new(),
                };

                // Both the new and the edit paths reset the schema analyzer before opening the
                // project form.
                AppSettings.Current.ResetSchemaAnalyzer();
                using (var project = new frmMCPProject(config))
                    project.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Syncfusion.Windows.Forms.MessageBoxAdv.Show(this, "Error opening new server dialog: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnEditServer_Click(object sender, EventArgs e)
        {
            try
            {
                McpConfig? config = null;
                // The file dialog is disposed before the project form opens. If the user cancels,
                // config stays null and nothing else happens.
                using (OpenFileDialog openFileDialog = new())
                {
                    openFileDialog.Filter = $"MCP Project Files (*.{Static_Strings.JSONConfigExtension})|*.{Static_Strings.JSONConfigExtension}|All Files (*.*)|*.*";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // A file that fails to parse throws here and ends in the catch below.
                        config = McpConfig.FromJSON(openFileDialog.FileName);
                    }
                }
                if (config != null)
                {
                    AppSettings.Current.ResetSchemaAnalyzer();
                    using (var project = new frmMCPProject(config))
                        project.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Syncfusion.Windows.Forms.MessageBoxAdv.Show(this, "Error opening edit server dialog: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnDeployServer_Click(object sender, EventArgs e)
        {
            try
            {
                AppSettings.Current.IsDemoVersion = false;
                using (var deploy = new frmMCPDeploy())
                    deploy.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Syncfusion.Windows.Forms.MessageBoxAdv.Show(this, "Error opening new deploy server dialog: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnTestServer_Click(object sender, EventArgs e)
        {
            try
            {
                using OpenFileDialog openFileDialog = new();
                // Same filter as the edit path, built from the configured project file extension.
                openFileDialog.Filter = $"MCP Project Files (*.{Static_Strings.JSONConfigExtension})|*.{Static_Strings.JSONConfigExtension}|All Files (*.*)|*.*";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string projectFile = openFileDialog.FileName;
                    string? projectDir = Path.GetDirectoryName(projectFile);
                    // The tool is looked up next to the chosen project, so "D:\Work\srv.json"
                    // leads to "D:\Work\SDDynamicMcpTools.exe".
                    string toolsExe = Path.Combine(projectDir!, "SDDynamicMcpTools.exe");
                    // If the executable is missing, the click does nothing and shows no message.
                    if (File.Exists(toolsExe))
                    {
                        // The project path is wrapped in quotes so that a path containing spaces
                        // reaches the tool as one argument, and the working directory is the
                        // tool's own folder.
                        var psi = new ProcessStartInfo
                        {
                            FileName = toolsExe,
                            Arguments = $"\"{projectFile}\"",
                            UseShellExecute = true,
                            WorkingDirectory = Path.GetDirectoryName(toolsExe)
                        };
                        // The process is started and not waited on, so the dashboard stays
                        // responsive while the tool runs.
                        Process.Start(psi);
                    }
                }
            }
            catch (Exception ex)
            {
                Syncfusion.Windows.Forms.MessageBoxAdv.Show(this, "Error opening new deploy server dialog: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Window State

        private void frmMainDashBoard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Called on FormClosing, before MainDashBoard_FormClosed saves the settings.
            WindowStateManager.SaveWindowState(this);
        }

        private void frmMainDashBoard_HelpRequested(object? sender, HelpEventArgs hlpevent)
        {
            // Raised when the user presses F1 on this form.
            AppSettings.Current.ShowHelp();
        }

        #endregion

        #region Methods
        private void SetTooltips()
        {
            // The tooltip theme follows the visual theme, because the tooltip component is themed
            // separately from the form.
            sfToolTip1.ThemeName = AppSettings.Current.VisualTheme.ToString();
            sfToolTip1.SetTooltipInfo(btnSettings, AppStrings.Settings);
            sfToolTip1.SetTooltipInfo(btnNewServer, AppStrings.NewMCPServer);
            sfToolTip1.SetTooltipInfo(btnEditServer, AppStrings.EditMCPServer);
            sfToolTip1.SetTooltipInfo(btnDeployServer, AppStrings.DeployMCPServer);
            sfToolTip1.SetTooltipInfo(btnTestServer, AppStrings.RunMCPServer);
        }
        private void SetTitle()
        {
            // Asterisks are removed and the result is trimmed, so "*** DEMO ***" becomes "DEMO"
            // and the title reads "MCP DASHBOARD - DEMO (date)". An empty name produces the same
            // title with only the date in parentheses.
            string customer = AppSettings.Current.CustomerName.Replace("***", "").Trim();
            if (string.IsNullOrEmpty(customer) || customer == "DEMO")
            {
                customer += " (" + AppSettings.Current.DemoValidUntil.ToShortDateString() + ")";
            }
            this.Text = "MCP DASHBOARD - " + customer;
        }
        private void SetButtonImageSizes()
        {
            // Only SfButton children are resized, each with the argument 0. The method runs on
            // load and on every SizeChanged event.
            foreach (var ctrl in tableLayoutPanel.Controls)
                if (ctrl is Syncfusion.WinForms.Controls.SfButton btn)
                    btn.SetButtonImageSize(0);
        }
        #endregion
        #region Component Designer generated code



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the managed path, and base.Dispose always runs after
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btnSettings = new Syncfusion.WinForms.Controls.SfButton();
            sfToolTip1 = new Syncfusion.Windows.Forms.SfToolTip(components);
            tableLayoutPanel = new TableLayoutPanel();
            btnTestServer = new SfButton();
            btnDeployServer = new SfButton();
            btnEditServer = new SfButton();
            btnNewServer = new SfButton();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // btnSettings
            // 
            btnSettings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSettings.Font = new Font("Segoe UI Semibold", 9F);
            btnSettings.Location = new Point(1188, 43);
            btnSettings.Name = "btnSettings";
            btnSettings.Size = new Size(60, 60);
            btnSettings.TabIndex = 10;
            btnSettings.ThemeName = "Metro";
            btnSettings.Click += btnSettings_Click;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.Controls.Add(btnTestServer, 1, 1);
            tableLayoutPanel.Controls.Add(btnDeployServer, 0, 1);
            tableLayoutPanel.Controls.Add(btnEditServer, 1, 0);
            tableLayoutPanel.Controls.Add(btnNewServer, 0, 0);
            tableLayoutPanel.Location = new Point(20, 116);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel.Size = new Size(1228, 768);
            tableLayoutPanel.TabIndex = 1;
            // 
            // btnTestServer
            // 
            btnTestServer.Dock = DockStyle.Fill;
            btnTestServer.Font = new Font("Segoe UI Semibold", 9F);
            btnTestServer.Location = new Point(617, 387);
            btnTestServer.Name = "btnTestServer";
            btnTestServer.Size = new Size(608, 378);
            btnTestServer.TabIndex = 7;
            btnTestServer.ThemeName = "Metro";
            btnTestServer.Click += btnTestServer_Click;
            // 
            // btnDeployServer
            // 
            btnDeployServer.Dock = DockStyle.Fill;
            btnDeployServer.Font = new Font("Segoe UI Semibold", 9F);
            btnDeployServer.Location = new Point(3, 387);
            btnDeployServer.Name = "btnDeployServer";
            btnDeployServer.Size = new Size(608, 378);
            btnDeployServer.TabIndex = 6;
            btnDeployServer.ThemeName = "Metro";
            btnDeployServer.Click += btnDeployServer_Click;
            // 
            // btnEditServer
            // 
            btnEditServer.Dock = DockStyle.Fill;
            btnEditServer.Font = new Font("Segoe UI Semibold", 9F);
            btnEditServer.Location = new Point(617, 3);
            btnEditServer.Name = "btnEditServer";
            btnEditServer.Size = new Size(608, 378);
            btnEditServer.TabIndex = 5;
            btnEditServer.ThemeName = "Metro";
            btnEditServer.Click += btnEditServer_Click;
            // 
            // btnNewServer
            // 
            btnNewServer.Dock = DockStyle.Fill;
            btnNewServer.Font = new Font("Segoe UI Semibold", 9F);
            btnNewServer.Location = new Point(3, 3);
            btnNewServer.Name = "btnNewServer";
            btnNewServer.Size = new Size(608, 378);
            btnNewServer.TabIndex = 4;
            btnNewServer.ThemeName = "Metro";
            btnNewServer.Click += btnNewServer_Click;
            // 
            // frmMainDashBoard
            // 
            AutoScaleDimensions = new SizeF(15F, 38F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1266, 920);
            Controls.Add(tableLayoutPanel);
            Controls.Add(btnSettings);
            Font = new Font("Segoe UI", 14F);
            Margin = new Padding(4, 5, 4, 5);
            Name = "frmMainDashBoard";
            Opacity = 0.98D;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Style.MdiChild.IconHorizontalAlignment = HorizontalAlignment.Center;
            Style.MdiChild.IconVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            Text = "MainDashBoard";
            FormClosing += frmMainDashBoard_FormClosing;
            FormClosed += MainDashBoard_FormClosed;
            Load += MainDashBoard_Load;
            SizeChanged += frmMainDashBoard_SizeChanged;
            HelpRequested += frmMainDashBoard_HelpRequested;
            tableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
