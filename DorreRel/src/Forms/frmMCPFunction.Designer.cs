namespace DorreRel.Forms
{
    partial class frmMCPFunction
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Edit.Implementation.Config.Config config1 = new Syncfusion.Windows.Forms.Edit.Implementation.Config.Config();
            this.txtName = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblName = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtDescription = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblDescription = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.lblSQLQuery = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.sqlEditControl = new Syncfusion.Windows.Forms.Edit.EditControl();
            this.btnAccept = new Syncfusion.WinForms.Controls.SfButton();
            this.btnParameters = new Syncfusion.WinForms.Controls.SfButton();
            this.btnParameterOutput = new Syncfusion.WinForms.Controls.SfButton();
            this.sfToolTip1 = new Syncfusion.Windows.Forms.SfToolTip(this.components);
            this.btnValidate = new Syncfusion.WinForms.Controls.SfButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlEditControl)).BeginInit();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtName.BeforeTouchSize = new System.Drawing.Size(669, 45);
            this.txtName.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtName.Location = new System.Drawing.Point(282, 64);
            this.txtName.Name = "txtName";
            this.txtName.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtName.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtName.PlaceholderText = "Function Name";
            this.txtName.Size = new System.Drawing.Size(669, 45);
            this.txtName.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtName.TabIndex = 19;
            this.txtName.ThemeName = "Office2007";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(19, 71);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(91, 38);
            this.lblName.TabIndex = 21;
            this.lblName.Text = "Name";
            this.lblName.ThemeName = "Managed";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtDescription.BeforeTouchSize = new System.Drawing.Size(669, 45);
            this.txtDescription.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription.Location = new System.Drawing.Point(282, 139);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtDescription.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtDescription.PlaceholderText = "Description";
            this.txtDescription.Size = new System.Drawing.Size(669, 45);
            this.txtDescription.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtDescription.TabIndex = 20;
            this.txtDescription.ThemeName = "Office2007";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(19, 146);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(158, 38);
            this.lblDescription.TabIndex = 18;
            this.lblDescription.Text = "Description";
            this.lblDescription.ThemeName = "Managed";
            // 
            // lblSQLQuery
            // 
            this.lblSQLQuery.Location = new System.Drawing.Point(19, 234);
            this.lblSQLQuery.Name = "lblSQLQuery";
            this.lblSQLQuery.Size = new System.Drawing.Size(150, 38);
            this.lblSQLQuery.TabIndex = 22;
            this.lblSQLQuery.Text = "SQL Query";
            this.lblSQLQuery.ThemeName = "Managed";
            // 
            // sqlEditControl
            // 
            this.sqlEditControl.AllowZoom = false;
            this.sqlEditControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sqlEditControl.ChangedLinesMarkingLineColor = System.Drawing.Color.FromArgb(255, 238, 98);
            this.sqlEditControl.CodeSnipptSize = new System.Drawing.Size(100, 100);
            this.sqlEditControl.Configurator = config1;
            this.sqlEditControl.ContextChoiceBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.sqlEditControl.ContextChoiceBorderColor = System.Drawing.Color.FromArgb(233, 166, 50);
            this.sqlEditControl.ContextChoiceForeColor = System.Drawing.SystemColors.InfoText;
            this.sqlEditControl.ContextPromptBackgroundBrush = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 255, 255));
            this.sqlEditControl.ContextTooltipBackgroundBrush = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(231, 232, 236));
            this.sqlEditControl.IndicatorMarginBackColor = System.Drawing.Color.Empty;
            this.sqlEditControl.LikeVisualStudioSearch = true;
            this.sqlEditControl.LineNumbersColor = System.Drawing.Color.FromArgb(0, 128, 128);
            this.sqlEditControl.Location = new System.Drawing.Point(19, 290);
            this.sqlEditControl.MarkerAreaWidth = 24;
            this.sqlEditControl.Name = "sqlEditControl";
            this.sqlEditControl.RenderRightToLeft = false;
            this.sqlEditControl.SaveOnClose = false;
            this.sqlEditControl.ScrollPosition = new System.Drawing.Point(0, 0);
            this.sqlEditControl.SelectionTextColor = System.Drawing.Color.FromArgb(173, 214, 255);
            this.sqlEditControl.ShowEndOfLine = false;
            this.sqlEditControl.ShowHorizontalSplitters = false;
            this.sqlEditControl.ShowVerticalSplitters = false;
            this.sqlEditControl.Size = new System.Drawing.Size(932, 384);
            this.sqlEditControl.StatusBarSettings.CoordsPanel.Width = 150;
            this.sqlEditControl.StatusBarSettings.EncodingPanel.Width = 100;
            this.sqlEditControl.StatusBarSettings.FileNamePanel.Width = 100;
            this.sqlEditControl.StatusBarSettings.InsertPanel.Width = 33;
            this.sqlEditControl.StatusBarSettings.Offcie2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Blue;
            this.sqlEditControl.StatusBarSettings.Offcie2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Blue;
            this.sqlEditControl.StatusBarSettings.StatusPanel.Width = 70;
            this.sqlEditControl.StatusBarSettings.TextPanel.Width = 214;
            this.sqlEditControl.StatusBarSettings.VisualStyle = Syncfusion.Windows.Forms.Tools.Controls.StatusBar.VisualStyle.Default;
            this.sqlEditControl.TabIndex = 23;
            this.sqlEditControl.Text = "Select";
            this.sqlEditControl.UseXPStyleBorder = true;
            this.sqlEditControl.VisualColumn = 7;
            this.sqlEditControl.VScrollMode = Syncfusion.Windows.Forms.Edit.ScrollMode.Immediate;
            this.sqlEditControl.ZoomFactor = 1F;
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnAccept.Location = new System.Drawing.Point(891, 701);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(60, 60);
            this.btnAccept.TabIndex = 24;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnParameters
            // 
            this.btnParameters.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnParameters.Location = new System.Drawing.Point(282, 212);
            this.btnParameters.Name = "btnParameters";
            this.btnParameters.Size = new System.Drawing.Size(60, 60);
            this.btnParameters.TabIndex = 25;
            this.btnParameters.Click += new System.EventHandler(this.btnParameters_Click);
            // 
            // btnParameterOutput
            // 
            this.btnParameterOutput.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnParameterOutput.Location = new System.Drawing.Point(391, 212);
            this.btnParameterOutput.Name = "btnParameterOutput";
            this.btnParameterOutput.Size = new System.Drawing.Size(60, 60);
            this.btnParameterOutput.TabIndex = 26;
            this.btnParameterOutput.Click += new System.EventHandler(this.btnParameterOutput_Click);
            // 
            // btnValidate
            // 
            this.btnValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValidate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnValidate.Location = new System.Drawing.Point(891, 212);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(60, 60);
            this.btnValidate.TabIndex = 27;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // frmMCPFunction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 38F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(981, 790);
            this.Controls.Add(this.btnValidate);
            this.Controls.Add(this.btnParameterOutput);
            this.Controls.Add(this.btnParameters);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.sqlEditControl);
            this.Controls.Add(this.lblSQLQuery);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblDescription);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmMCPFunction";
            this.Opacity = 0.98D;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style.MdiChild.IconHorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.Style.MdiChild.IconVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.Text = "MCP Function";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMCPFunction_FormClosing);
            this.Load += new System.EventHandler(this.frmMCPFunction_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMCPFunction_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlEditControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtName;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblName;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtDescription;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblDescription;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblSQLQuery;
        private Syncfusion.Windows.Forms.Edit.EditControl sqlEditControl;
        private Syncfusion.WinForms.Controls.SfButton btnAccept;
        private Syncfusion.WinForms.Controls.SfButton btnParameters;
        private Syncfusion.WinForms.Controls.SfButton btnParameterOutput;
        private Syncfusion.Windows.Forms.SfToolTip sfToolTip1;
        private Syncfusion.WinForms.Controls.SfButton btnValidate;
    }
}
