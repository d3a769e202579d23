namespace DorreRel.Forms
{
    partial class frmMCPDeploy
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblOutputPath = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            txtOutputPath = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            btnLoadOutputPath = new Syncfusion.WinForms.Controls.SfButton();
            txtConfigFile = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            lblConfigFile = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            sfToolTip1 = new Syncfusion.Windows.Forms.SfToolTip(components);
            btnLoadConfigFile = new Syncfusion.WinForms.Controls.SfButton();
            lstOutput = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            btnGenerate = new Syncfusion.WinForms.Controls.SfButton();
            btnValidate = new Syncfusion.WinForms.Controls.SfButton();
            progressBarAdv1 = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            radioButtonAdv1 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            radioButtonAdv3 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            radioButtonAdv2 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)txtOutputPath).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtConfigFile).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lstOutput).BeginInit();
            ((System.ComponentModel.ISupportInitialize)progressBarAdv1).BeginInit();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv2).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // lblOutputPath
            // 
            lblOutputPath.Dock = System.Windows.Forms.DockStyle.Fill;
            lblOutputPath.Location = new System.Drawing.Point(3, 52);
            lblOutputPath.Name = "lblOutputPath";
            lblOutputPath.Size = new System.Drawing.Size(426, 52);
            lblOutputPath.TabIndex = 0;
            lblOutputPath.Tag = "PathToOutput";
            lblOutputPath.Text = "Path to output";
            lblOutputPath.ThemeName = "Managed";
            // 
            // txtOutputPath
            // 
            txtOutputPath.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            txtOutputPath.BeforeTouchSize = new System.Drawing.Size(672, 45);
            txtOutputPath.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            txtOutputPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtOutputPath.Dock = System.Windows.Forms.DockStyle.Fill;
            txtOutputPath.Location = new System.Drawing.Point(435, 55);
            txtOutputPath.Name = "txtOutputPath";
            txtOutputPath.Office2007ColorScheme = (Syncfusion.Windows.Forms.Office2007Theme)(-1);
            txtOutputPath.Office2010ColorScheme = (Syncfusion.Windows.Forms.Office2010Theme)(-1);
            txtOutputPath.PlaceholderText = "Path";
            txtOutputPath.Size = new System.Drawing.Size(672, 45);
            txtOutputPath.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Metro;
            txtOutputPath.TabIndex = 15;
            txtOutputPath.ThemeName = "Office2007";
            // 
            // btnLoadOutputPath
            // 
            btnLoadOutputPath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnLoadOutputPath.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnLoadOutputPath.Location = new System.Drawing.Point(1114, 55);
            btnLoadOutputPath.Name = "btnLoadOutputPath";
            btnLoadOutputPath.Size = new System.Drawing.Size(60, 42);
            btnLoadOutputPath.TabIndex = 16;
            btnLoadOutputPath.Text = "...";
            btnLoadOutputPath.ThemeName = "Managed";
            btnLoadOutputPath.Click += btnLoadOutputPath_Click;
            // 
            // txtConfigFile
            // 
            txtConfigFile.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            txtConfigFile.BeforeTouchSize = new System.Drawing.Size(672, 45);
            txtConfigFile.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            txtConfigFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtConfigFile.Dock = System.Windows.Forms.DockStyle.Fill;
            txtConfigFile.Location = new System.Drawing.Point(435, 3);
            txtConfigFile.Name = "txtConfigFile";
            txtConfigFile.Office2007ColorScheme = (Syncfusion.Windows.Forms.Office2007Theme)(-1);
            txtConfigFile.Office2010ColorScheme = (Syncfusion.Windows.Forms.Office2010Theme)(-1);
            txtConfigFile.PlaceholderText = "PathToConfig";
            txtConfigFile.Size = new System.Drawing.Size(672, 45);
            txtConfigFile.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Metro;
            txtConfigFile.TabIndex = 10;
            txtConfigFile.ThemeName = "Office2007";
            // 
            // lblConfigFile
            // 
            lblConfigFile.Dock = System.Windows.Forms.DockStyle.Fill;
            lblConfigFile.Location = new System.Drawing.Point(3, 0);
            lblConfigFile.Name = "lblConfigFile";
            lblConfigFile.Size = new System.Drawing.Size(426, 52);
            lblConfigFile.TabIndex = 17;
            lblConfigFile.Tag = "PathToConfig";
            lblConfigFile.Text = "Path to config file";
            lblConfigFile.ThemeName = "Managed";
            // 
            // sfToolTip1
            // 
            sfToolTip1.ThemeName = "";
            // 
            // btnLoadConfigFile
            // 
            btnLoadConfigFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnLoadConfigFile.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnLoadConfigFile.Location = new System.Drawing.Point(1114, 3);
            btnLoadConfigFile.Name = "btnLoadConfigFile";
            btnLoadConfigFile.Size = new System.Drawing.Size(60, 42);
            btnLoadConfigFile.TabIndex = 18;
            btnLoadConfigFile.Text = "...";
            btnLoadConfigFile.ThemeName = "Managed";
            btnLoadConfigFile.Click += btnLoadConfigFile_Click;
            // 
            // lstOutput
            // 
            lstOutput.AccessibleName = "ScrollControl";
            lstOutput.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lstOutput.BeforeTouchSize = new System.Drawing.Size(672, 45);
            lstOutput.Location = new System.Drawing.Point(70, 332);
            lstOutput.Multiline = true;
            lstOutput.Name = "lstOutput";
            lstOutput.ReadOnly = true;
            lstOutput.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            lstOutput.Size = new System.Drawing.Size(1177, 426);
            lstOutput.TabIndex = 19;
            // 
            // btnGenerate
            // 
            btnGenerate.Dock = System.Windows.Forms.DockStyle.Fill;
            btnGenerate.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnGenerate.Location = new System.Drawing.Point(785, 8);
            btnGenerate.Name = "btnGenerate";
            btnGenerate.Size = new System.Drawing.Size(384, 134);
            btnGenerate.TabIndex = 20;
            btnGenerate.Text = "GeneratePackage";
            btnGenerate.ThemeName = "Managed";
            btnGenerate.Click += btnGenerate_Click;
            // 
            // btnValidate
            // 
            btnValidate.Dock = System.Windows.Forms.DockStyle.Fill;
            btnValidate.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnValidate.Location = new System.Drawing.Point(397, 8);
            btnValidate.Name = "btnValidate";
            btnValidate.Size = new System.Drawing.Size(382, 134);
            btnValidate.TabIndex = 21;
            btnValidate.Text = "ValidateCode";
            btnValidate.ThemeName = "Managed";
            btnValidate.Click += btnValidate_Click;
            // 
            // progressBarAdv1
            // 
            progressBarAdv1.BackMultipleColors = new System.Drawing.Color[] { System.Drawing.Color.Empty };
            progressBarAdv1.BackSegments = false;
            progressBarAdv1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            progressBarAdv1.CustomText = null;
            progressBarAdv1.CustomWaitingRender = false;
            progressBarAdv1.Dock = System.Windows.Forms.DockStyle.Bottom;
            progressBarAdv1.ForegroundImage = null;
            progressBarAdv1.Location = new System.Drawing.Point(2, 785);
            progressBarAdv1.MultipleColors = new System.Drawing.Color[] { System.Drawing.Color.Empty };
            progressBarAdv1.Name = "progressBarAdv1";
            progressBarAdv1.SegmentWidth = 12;
            progressBarAdv1.Size = new System.Drawing.Size(1298, 34);
            progressBarAdv1.Step = 1;
            progressBarAdv1.TabIndex = 22;
            progressBarAdv1.Text = "progressBarAdv1";
            progressBarAdv1.Value = 0;
            progressBarAdv1.WaitingGradientWidth = 400;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            tableLayoutPanel.Controls.Add(tableLayoutPanel2, 0, 0);
            tableLayoutPanel.Controls.Add(btnValidate, 1, 0);
            tableLayoutPanel.Controls.Add(btnGenerate, 2, 0);
            tableLayoutPanel.Location = new System.Drawing.Point(70, 176);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.Padding = new System.Windows.Forms.Padding(5);
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Size = new System.Drawing.Size(1177, 150);
            tableLayoutPanel.TabIndex = 24;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            tableLayoutPanel2.Controls.Add(radioButtonAdv1, 0, 0);
            tableLayoutPanel2.Controls.Add(radioButtonAdv3, 2, 0);
            tableLayoutPanel2.Controls.Add(radioButtonAdv2, 1, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(8, 8);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new System.Drawing.Size(383, 134);
            tableLayoutPanel2.TabIndex = 3;
            // 
            // radioButtonAdv1
            // 
            radioButtonAdv1.AccessibilityEnabled = true;
            radioButtonAdv1.BackgroundStyle = Syncfusion.Windows.Forms.Tools.CheckBoxAdvBackStyle.Gradient;
            radioButtonAdv1.BeforeTouchSize = new System.Drawing.Size(121, 128);
            radioButtonAdv1.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            radioButtonAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            radioButtonAdv1.GradientStart = System.Drawing.Color.FromArgb(8, 109, 147);
            radioButtonAdv1.ImageCheckBoxSize = new System.Drawing.Size(19, 19);
            radioButtonAdv1.Location = new System.Drawing.Point(3, 3);
            radioButtonAdv1.MetroColor = System.Drawing.Color.FromArgb(88, 89, 91);
            radioButtonAdv1.Name = "radioButtonAdv1";
            radioButtonAdv1.Size = new System.Drawing.Size(121, 128);
            radioButtonAdv1.TabIndex = 0;
            radioButtonAdv1.Text = "DLL";
            // 
            // radioButtonAdv3
            // 
            radioButtonAdv3.AccessibilityEnabled = true;
            radioButtonAdv3.BackgroundStyle = Syncfusion.Windows.Forms.Tools.CheckBoxAdvBackStyle.Gradient;
            radioButtonAdv3.BeforeTouchSize = new System.Drawing.Size(123, 128);
            radioButtonAdv3.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            radioButtonAdv3.CheckedInt = 3;
            radioButtonAdv3.Dock = System.Windows.Forms.DockStyle.Fill;
            radioButtonAdv3.GradientStart = System.Drawing.Color.FromArgb(124, 86, 190);
            radioButtonAdv3.ImageCheckBoxSize = new System.Drawing.Size(19, 19);
            radioButtonAdv3.Location = new System.Drawing.Point(257, 3);
            radioButtonAdv3.MetroColor = System.Drawing.Color.FromArgb(88, 89, 91);
            radioButtonAdv3.Name = "radioButtonAdv3";
            radioButtonAdv3.Size = new System.Drawing.Size(123, 128);
            radioButtonAdv3.TabIndex = 2;
            radioButtonAdv3.Text = "Server EXE";
            // 
            // radioButtonAdv2
            // 
            radioButtonAdv2.AccessibilityEnabled = true;
            radioButtonAdv2.BackgroundStyle = Syncfusion.Windows.Forms.Tools.CheckBoxAdvBackStyle.Gradient;
            radioButtonAdv2.BeforeTouchSize = new System.Drawing.Size(121, 128);
            radioButtonAdv2.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            radioButtonAdv2.CheckedInt = 2;
            radioButtonAdv2.Dock = System.Windows.Forms.DockStyle.Fill;
            radioButtonAdv2.GradientStart = System.Drawing.Color.FromArgb(76, 179, 169);
            radioButtonAdv2.ImageCheckBoxSize = new System.Drawing.Size(19, 19);
            radioButtonAdv2.Location = new System.Drawing.Point(130, 3);
            radioButtonAdv2.MetroColor = System.Drawing.Color.FromArgb(88, 89, 91);
            radioButtonAdv2.Name = "radioButtonAdv2";
            radioButtonAdv2.Size = new System.Drawing.Size(121, 128);
            radioButtonAdv2.TabIndex = 1;
            radioButtonAdv2.Text = "Local EXE";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.888885F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.11111F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.Controls.Add(lblConfigFile, 0, 0);
            tableLayoutPanel1.Controls.Add(lblOutputPath, 0, 1);
            tableLayoutPanel1.Controls.Add(txtConfigFile, 1, 0);
            tableLayoutPanel1.Controls.Add(txtOutputPath, 1, 1);
            tableLayoutPanel1.Controls.Add(btnLoadOutputPath, 2, 1);
            tableLayoutPanel1.Controls.Add(btnLoadConfigFile, 2, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(70, 56);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(1177, 104);
            tableLayoutPanel1.TabIndex = 25;
            // 
            // frmMCPDeploy
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(15F, 38F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1302, 821);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(tableLayoutPanel);
            Controls.Add(progressBarAdv1);
            Controls.Add(lstOutput);
            Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            Name = "frmMCPDeploy";
            Opacity = 0.98D;
            ShowIcon = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Style.MdiChild.IconHorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            Style.MdiChild.IconVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            Text = "MCP Deploy";
            FormClosing += frmMCPDeploy_FormClosing;
            Load += frmMCPDeploy_Load;
            HelpRequested += frmMCPDeploy_HelpRequested;
            ((System.ComponentModel.ISupportInitialize)txtOutputPath).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtConfigFile).EndInit();
            ((System.ComponentModel.ISupportInitialize)lstOutput).EndInit();
            ((System.ComponentModel.ISupportInitialize)progressBarAdv1).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv1).EndInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv3).EndInit();
            ((System.ComponentModel.ISupportInitialize)radioButtonAdv2).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.AutoLabel lblOutputPath;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtOutputPath;
        private Syncfusion.WinForms.Controls.SfButton btnLoadOutputPath;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtConfigFile;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblConfigFile;
        private Syncfusion.Windows.Forms.SfToolTip sfToolTip1;
        private Syncfusion.WinForms.Controls.SfButton btnLoadConfigFile;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt lstOutput;
        private Syncfusion.WinForms.Controls.SfButton btnGenerate;
        private Syncfusion.WinForms.Controls.SfButton btnValidate;
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv progressBarAdv1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv radioButtonAdv1;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv radioButtonAdv3;
        private Syncfusion.Windows.Forms.Tools.RadioButtonAdv radioButtonAdv2;
    }
}
