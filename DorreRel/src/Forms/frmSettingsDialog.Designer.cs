namespace DorreRel.Forms
{
    partial class frmSettingsDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblLanguage;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cmbLanguage;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblStyle;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cmbStyle;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblLicense;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblServerPort;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtPort;
        private Syncfusion.WinForms.Controls.SfButton btnLicense;
        private System.Windows.Forms.GroupBox groupBoxSystem;
        private System.Windows.Forms.GroupBox groupBoxServerDefault;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtServerPath;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblServerPath;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components to it, so the check is
            // needed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLanguage = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.cmbLanguage = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblStyle = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.cmbStyle = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblLicense = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.lblServerPort = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtPort = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.btnLicense = new Syncfusion.WinForms.Controls.SfButton();
            this.groupBoxSystem = new System.Windows.Forms.GroupBox();
            this.groupBoxServerDefault = new System.Windows.Forms.GroupBox();
            this.txtServerPath = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblServerPath = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
            this.groupBoxSystem.SuspendLayout();
            this.groupBoxServerDefault.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPath)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new System.Drawing.Point(32, 71);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(137, 38);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = "Language";
            this.lblLanguage.ThemeName = "Managed";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLanguage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(245)))), ((int)(((byte)(253)))));
            this.cmbLanguage.ForceImageIndent = true;
            this.cmbLanguage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.cmbLanguage.Height = 56;
            this.cmbLanguage.Location = new System.Drawing.Point(358, 53);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.ShowImageInTextBox = true;
            this.cmbLanguage.ShowImagesInComboListBox = true;
            this.cmbLanguage.Size = new System.Drawing.Size(383, 56);
            this.cmbLanguage.TabIndex = 20;
            this.cmbLanguage.TextBoxHeight = 48;
            this.cmbLanguage.ThemeName = "Office2010";
            this.cmbLanguage.UseMetroButtonColor = true;
            this.cmbLanguage.UseMetroColorsInActiveMode = true;
            this.cmbLanguage.SelectedValueChanged += cmbLanguage_SelectedValueChanged;
            // 
            // lblStyle
            // 
            this.lblStyle.Location = new System.Drawing.Point(32, 160);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(76, 38);
            this.lblStyle.TabIndex = 2;
            this.lblStyle.Text = "Style";
            this.lblStyle.ThemeName = "Managed";
            // 
            // cmbStyle
            // 
            this.cmbStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(245)))), ((int)(((byte)(253)))));
            this.cmbStyle.ForceImageIndent = true;
            this.cmbStyle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.cmbStyle.Height = 56;
            this.cmbStyle.Location = new System.Drawing.Point(358, 142);
            this.cmbStyle.Name = "cmbStyle";
            this.cmbStyle.ShowImageInTextBox = true;
            this.cmbStyle.ShowImagesInComboListBox = true;
            this.cmbStyle.Size = new System.Drawing.Size(383, 56);
            this.cmbStyle.TabIndex = 30;
            this.cmbStyle.TextBoxHeight = 48;
            this.cmbStyle.ThemeName = "Office2010";
            this.cmbStyle.UseMetroButtonColor = true;
            this.cmbStyle.UseMetroColorsInActiveMode = true;
            this.cmbStyle.SelectedValueChanged += cmbStyle_SelectedValueChanged;
            // 
            // lblLicense
            // 
            this.lblLicense.Location = new System.Drawing.Point(78, 637);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(108, 38);
            this.lblLicense.TabIndex = 4;
            this.lblLicense.Text = "License";
            this.lblLicense.ThemeName = "Managed";
            // 
            // lblServerPort
            // 
            this.lblServerPort.Location = new System.Drawing.Point(32, 167);
            this.lblServerPort.Name = "lblServerPort";
            this.lblServerPort.Size = new System.Drawing.Size(67, 38);
            this.lblServerPort.TabIndex = 6;
            this.lblServerPort.Text = "Port";
            this.lblServerPort.ThemeName = "Managed";
            // 
            // txtPort
            // 
            this.txtPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.txtPort.BeforeTouchSize = new System.Drawing.Size(383, 45);
            this.txtPort.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(208)))), ((int)(((byte)(229)))));
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPort.Location = new System.Drawing.Point(358, 160);
            this.txtPort.Name = "txtPort";
            this.txtPort.Office2007ColorScheme = ((Syncfusion.Windows.Forms.Office2007Theme)(-1));
            this.txtPort.Office2010ColorScheme = ((Syncfusion.Windows.Forms.Office2010Theme)(-1));
            this.txtPort.PlaceholderText = "Port";
            this.txtPort.Size = new System.Drawing.Size(383, 45);
            this.txtPort.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtPort.TabIndex = 70;
            this.txtPort.ThemeName = "Office2007";
            // 
            // btnLicense
            // 
            this.btnLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLicense.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnLicense.Location = new System.Drawing.Point(471, 622);
            this.btnLicense.Name = "btnLicense";
            this.btnLicense.Size = new System.Drawing.Size(316, 57);
            this.btnLicense.TabIndex = 100;
            this.btnLicense.Text = "D E M O";
            this.btnLicense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLicense.Click += new System.EventHandler(this.btnLicense_Click);
            // 
            // groupBoxSystem
            // 
            this.groupBoxSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSystem.Controls.Add(this.lblLanguage);
            this.groupBoxSystem.Controls.Add(this.cmbLanguage);
            this.groupBoxSystem.Controls.Add(this.lblStyle);
            this.groupBoxSystem.Controls.Add(this.cmbStyle);
            this.groupBoxSystem.Location = new System.Drawing.Point(46, 62);
            this.groupBoxSystem.Name = "groupBoxSystem";
            this.groupBoxSystem.Size = new System.Drawing.Size(775, 231);
            this.groupBoxSystem.TabIndex = 10;
            this.groupBoxSystem.TabStop = false;
            this.groupBoxSystem.Text = "System";
            // 
            // groupBoxServerDefault
            // 
            this.groupBoxServerDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxServerDefault.Controls.Add(this.txtServerPath);
            this.groupBoxServerDefault.Controls.Add(this.lblServerPath);
            this.groupBoxServerDefault.Controls.Add(this.lblServerPort);
            this.groupBoxServerDefault.Controls.Add(this.txtPort);
            this.groupBoxServerDefault.Location = new System.Drawing.Point(46, 317);
            this.groupBoxServerDefault.Name = "groupBoxServerDefault";
            this.groupBoxServerDefault.Size = new System.Drawing.Size(775, 258);
            this.groupBoxServerDefault.TabIndex = 50;
            this.groupBoxServerDefault.TabStop = false;
            this.groupBoxServerDefault.Text = "ServerDefaults";
            // 
            // txtServerPath
            // 
            this.txtServerPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServerPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.txtServerPath.BeforeTouchSize = new System.Drawing.Size(383, 45);
            this.txtServerPath.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(208)))), ((int)(((byte)(229)))));
            this.txtServerPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtServerPath.Location = new System.Drawing.Point(358, 73);
            this.txtServerPath.Name = "txtServerPath";
            this.txtServerPath.Office2007ColorScheme = ((Syncfusion.Windows.Forms.Office2007Theme)(-1));
            this.txtServerPath.Office2010ColorScheme = ((Syncfusion.Windows.Forms.Office2010Theme)(-1));
            this.txtServerPath.PlaceholderText = "Path";
            this.txtServerPath.Size = new System.Drawing.Size(383, 45);
            this.txtServerPath.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtServerPath.TabIndex = 60;
            this.txtServerPath.ThemeName = "Office2007";
            // 
            // lblServerPath
            // 
            this.lblServerPath.Location = new System.Drawing.Point(32, 80);
            this.lblServerPath.Name = "lblServerPath";
            this.lblServerPath.Size = new System.Drawing.Size(71, 38);
            this.lblServerPath.TabIndex = 17;
            this.lblServerPath.Text = "Path";
            this.lblServerPath.ThemeName = "Managed";
            // 
            // frmSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 38F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 724);
            this.Controls.Add(this.groupBoxServerDefault);
            this.Controls.Add(this.groupBoxSystem);
            this.Controls.Add(this.btnLicense);
            this.Controls.Add(this.lblLicense);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MinimumSize = new System.Drawing.Size(900, 750);
            this.Name = "frmSettingsDialog";
            this.Opacity = 0.98D;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style.MdiChild.IconHorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.Style.MdiChild.IconVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.Text = "SettingsDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSettingsDialog_FormClosing);
            this.Load += new System.EventHandler(frmSettingsDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(frmSettingsDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.cmbLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
            this.groupBoxSystem.ResumeLayout(false);
            this.groupBoxSystem.PerformLayout();
            this.groupBoxServerDefault.ResumeLayout(false);
            this.groupBoxServerDefault.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPath)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
