namespace DorreRel.Forms;

partial class frmDatabaseDialog
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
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
        this.components = new System.ComponentModel.Container();
        this.lblDatabaseType = new Syncfusion.Windows.Forms.Tools.AutoLabel();
        this.cmbDatabase = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
        this.lblUser = new Syncfusion.Windows.Forms.Tools.AutoLabel();
        this.txtUsername = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
        this.txtPassword = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
        this.lblPassword = new Syncfusion.Windows.Forms.Tools.AutoLabel();
        this.lblServer = new Syncfusion.Windows.Forms.Tools.AutoLabel();
        this.txtServer = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
        this.lblDatabasePath = new Syncfusion.Windows.Forms.Tools.AutoLabel();
        this.txtDatabasePath = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
        this.btnBrowsePath = new Syncfusion.WinForms.Controls.SfButton();
        this.lblWindowsAuthentication = new Syncfusion.Windows.Forms.Tools.AutoLabel();
        this.chkWindowsAuthentication = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
        this.lblPort = new Syncfusion.Windows.Forms.Tools.AutoLabel();
        this.txtPort = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
        this.btnTestConnection = new Syncfusion.WinForms.Controls.SfButton();
        this.txtDatabase = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
        this.lblDatabase = new Syncfusion.Windows.Forms.Tools.AutoLabel();
        this.sfToolTip1 = new Syncfusion.Windows.Forms.SfToolTip(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtUsername)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtServer)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDatabasePath)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkWindowsAuthentication)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDatabase)).BeginInit();
        this.SuspendLayout();
        // 
        // lblDatabaseType
        // 
        this.lblDatabaseType.Location = new System.Drawing.Point(62, 76);
        this.lblDatabaseType.Name = "lblDatabaseType";
        this.lblDatabaseType.Size = new System.Drawing.Size(131, 38);
        this.lblDatabaseType.TabIndex = 0;
        this.lblDatabaseType.Text = "Database";
        this.lblDatabaseType.ThemeName = "Managed";
        // 
        // cmbDatabase
        // 
        this.cmbDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.cmbDatabase.BackColor = System.Drawing.Color.FromArgb(237, 245, 253);
        this.cmbDatabase.ForceImageIndent = true;
        this.cmbDatabase.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
        this.cmbDatabase.Height = 56;
        this.cmbDatabase.Location = new System.Drawing.Point(443, 81);
        this.cmbDatabase.Name = "cmbDatabase";
        this.cmbDatabase.ShowImageInTextBox = true;
        this.cmbDatabase.ShowImagesInComboListBox = true;
        this.cmbDatabase.Size = new System.Drawing.Size(546, 56);
        this.cmbDatabase.TabIndex = 1;
        this.cmbDatabase.TextBoxHeight = 48;
        this.cmbDatabase.ThemeName = "Office2010";
        this.cmbDatabase.UseMetroButtonColor = true;
        this.cmbDatabase.UseMetroColorsInActiveMode = true;
        this.cmbDatabase.SelectedValueChanged += new System.EventHandler(this.cmbDatabase_SelectedValueChanged);
        // 
        // lblUser
        // 
        this.lblUser.Location = new System.Drawing.Point(62, 190);
        this.lblUser.Name = "lblUser";
        this.lblUser.Size = new System.Drawing.Size(73, 38);
        this.lblUser.TabIndex = 2;
        this.lblUser.Text = "User";
        this.lblUser.ThemeName = "Managed";
        // 
        // txtUsername
        // 
        this.txtUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.txtUsername.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
        this.txtUsername.BeforeTouchSize = new System.Drawing.Size(546, 45);
        this.txtUsername.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
        this.txtUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtUsername.Location = new System.Drawing.Point(443, 183);
        this.txtUsername.Name = "txtUsername";
        this.txtUsername.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Managed;
        this.txtUsername.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Managed;
        this.txtUsername.PlaceholderText = "Username";
        this.txtUsername.Size = new System.Drawing.Size(546, 45);
        this.txtUsername.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
        this.txtUsername.TabIndex = 3;
        this.txtUsername.ThemeName = "Office2007";
        this.txtUsername.Leave += new System.EventHandler(this.txtUsername_Leave);
        // 
        // txtPassword
        // 
        this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.txtPassword.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
        this.txtPassword.BeforeTouchSize = new System.Drawing.Size(546, 45);
        this.txtPassword.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
        this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtPassword.Location = new System.Drawing.Point(443, 255);
        this.txtPassword.Name = "txtPassword";
        this.txtPassword.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Managed;
        this.txtPassword.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Managed;
        this.txtPassword.PasswordChar = '*';
        this.txtPassword.PlaceholderText = "Password";
        this.txtPassword.Size = new System.Drawing.Size(546, 45);
        this.txtPassword.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
        this.txtPassword.TabIndex = 5;
        this.txtPassword.ThemeName = "Office2007";
        this.txtPassword.Leave += new System.EventHandler(this.txtPassword_Leave);
        // 
        // lblPassword
        // 
        this.lblPassword.Location = new System.Drawing.Point(62, 261);
        this.lblPassword.Name = "lblPassword";
        this.lblPassword.Size = new System.Drawing.Size(132, 38);
        this.lblPassword.TabIndex = 4;
        this.lblPassword.Text = "Password";
        this.lblPassword.ThemeName = "Managed";
        // 
        // lblServer
        // 
        this.lblServer.Location = new System.Drawing.Point(62, 332);
        this.lblServer.Name = "lblServer";
        this.lblServer.Size = new System.Drawing.Size(95, 38);
        this.lblServer.TabIndex = 6;
        this.lblServer.Text = "Server";
        this.lblServer.ThemeName = "Managed";
        this.lblServer.Visible = false;
        // 
        // txtServer
        // 
        this.txtServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.txtServer.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
        this.txtServer.BeforeTouchSize = new System.Drawing.Size(546, 45);
        this.txtServer.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
        this.txtServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtServer.Location = new System.Drawing.Point(443, 327);
        this.txtServer.Name = "txtServer";
        this.txtServer.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Managed;
        this.txtServer.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Managed;
        this.txtServer.PlaceholderText = "Servername or IP";
        this.txtServer.Size = new System.Drawing.Size(546, 45);
        this.txtServer.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
        this.txtServer.TabIndex = 7;
        this.txtServer.ThemeName = "Office2007";
        this.txtServer.Visible = false;
        this.txtServer.Leave += new System.EventHandler(this.txtServer_Leave);
        // 
        // lblDatabasePath
        // 
        this.lblDatabasePath.Location = new System.Drawing.Point(62, 474);
        this.lblDatabasePath.Name = "lblDatabasePath";
        this.lblDatabasePath.Size = new System.Drawing.Size(185, 38);
        this.lblDatabasePath.TabIndex = 8;
        this.lblDatabasePath.Text = "DatabasePath";
        this.lblDatabasePath.ThemeName = "Managed";
        this.lblDatabasePath.Visible = false;
        // 
        // txtDatabasePath
        // 
        this.txtDatabasePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.txtDatabasePath.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
        this.txtDatabasePath.BeforeTouchSize = new System.Drawing.Size(546, 45);
        this.txtDatabasePath.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
        this.txtDatabasePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtDatabasePath.Location = new System.Drawing.Point(443, 471);
        this.txtDatabasePath.Name = "txtDatabasePath";
        this.txtDatabasePath.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Managed;
        this.txtDatabasePath.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Managed;
        this.txtDatabasePath.PlaceholderText = "Path to the DB File";
        this.txtDatabasePath.Size = new System.Drawing.Size(546, 45);
        this.txtDatabasePath.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
        this.txtDatabasePath.TabIndex = 9;
        this.txtDatabasePath.Tag = "DatabasePath";
        this.txtDatabasePath.ThemeName = "Office2007";
        this.txtDatabasePath.Visible = false;
        this.txtDatabasePath.Leave += new System.EventHandler(this.txtDatabasePath_Leave);
        // 
        // btnBrowsePath
        // 
        this.btnBrowsePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnBrowsePath.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnBrowsePath.Location = new System.Drawing.Point(1004, 474);
        this.btnBrowsePath.Name = "btnBrowsePath";
        this.btnBrowsePath.Size = new System.Drawing.Size(60, 42);
        this.btnBrowsePath.TabIndex = 10;
        this.btnBrowsePath.Text = "...";
        this.btnBrowsePath.ThemeName = "Managed";
        this.btnBrowsePath.Click += new System.EventHandler(this.btnBrowsePath_Click);
        // 
        // lblWindowsAuthentication
        // 
        this.lblWindowsAuthentication.Location = new System.Drawing.Point(62, 545);
        this.lblWindowsAuthentication.Name = "lblWindowsAuthentication";
        this.lblWindowsAuthentication.Size = new System.Drawing.Size(311, 38);
        this.lblWindowsAuthentication.TabIndex = 11;
        this.lblWindowsAuthentication.Text = "WindowsAuthentication";
        this.lblWindowsAuthentication.ThemeName = "Managed";
        this.lblWindowsAuthentication.Visible = false;
        // 
        // chkWindowsAuthentication
        // 
        this.chkWindowsAuthentication.AccessibilityEnabled = true;
        this.chkWindowsAuthentication.BeforeTouchSize = new System.Drawing.Size(62, 38);
        this.chkWindowsAuthentication.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
        this.chkWindowsAuthentication.ImageCheckBoxSize = new System.Drawing.Size(19, 19);
        this.chkWindowsAuthentication.Location = new System.Drawing.Point(443, 543);
        this.chkWindowsAuthentication.Name = "chkWindowsAuthentication";
        this.chkWindowsAuthentication.Size = new System.Drawing.Size(62, 38);
        this.chkWindowsAuthentication.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
        this.chkWindowsAuthentication.TabIndex = 12;
        this.chkWindowsAuthentication.ThemeName = "Metro";
        this.chkWindowsAuthentication.CheckedChanged += new System.EventHandler(this.chkWindowsAuthentication_CheckedChanged);
        // 
        // lblPort
        // 
        this.lblPort.Location = new System.Drawing.Point(62, 616);
        this.lblPort.Name = "lblPort";
        this.lblPort.Size = new System.Drawing.Size(67, 38);
        this.lblPort.TabIndex = 13;
        this.lblPort.Text = "Port";
        this.lblPort.ThemeName = "Managed";
        this.lblPort.Visible = false;
        // 
        // txtPort
        // 
        this.txtPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.txtPort.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
        this.txtPort.BeforeTouchSize = new System.Drawing.Size(546, 45);
        this.txtPort.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
        this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtPort.Location = new System.Drawing.Point(443, 608);
        this.txtPort.Name = "txtPort";
        this.txtPort.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Managed;
        this.txtPort.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Managed;
        this.txtPort.PlaceholderText = "Port";
        this.txtPort.Size = new System.Drawing.Size(546, 45);
        this.txtPort.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
        this.txtPort.TabIndex = 14;
        this.txtPort.ThemeName = "Office2007";
        this.txtPort.Leave += new System.EventHandler(this.txtPort_Leave);
        // 
        // btnTestConnection
        // 
        this.btnTestConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.btnTestConnection.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnTestConnection.Location = new System.Drawing.Point(62, 692);
        this.btnTestConnection.Name = "btnTestConnection";
        this.btnTestConnection.Size = new System.Drawing.Size(927, 63);
        this.btnTestConnection.TabIndex = 15;
        this.btnTestConnection.Text = "test connection";
        this.btnTestConnection.ThemeName = "Managed";
        this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
        // 
        // txtDatabase
        // 
        this.txtDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.txtDatabase.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
        this.txtDatabase.BeforeTouchSize = new System.Drawing.Size(546, 45);
        this.txtDatabase.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
        this.txtDatabase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtDatabase.Location = new System.Drawing.Point(443, 399);
        this.txtDatabase.Name = "txtDatabase";
        this.txtDatabase.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Managed;
        this.txtDatabase.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Managed;
        this.txtDatabase.PlaceholderText = "Database";
        this.txtDatabase.Size = new System.Drawing.Size(546, 45);
        this.txtDatabase.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
        this.txtDatabase.TabIndex = 17;
        this.txtDatabase.ThemeName = "Office2007";
        this.txtDatabase.Visible = false;
        this.txtDatabase.Leave += new System.EventHandler(this.txtDatabase_Leave);
        // 
        // lblDatabase
        // 
        this.lblDatabase.Location = new System.Drawing.Point(62, 403);
        this.lblDatabase.Name = "lblDatabase";
        this.lblDatabase.Size = new System.Drawing.Size(131, 38);
        this.lblDatabase.TabIndex = 16;
        this.lblDatabase.Text = "Database";
        this.lblDatabase.ThemeName = "Managed";
        this.lblDatabase.Visible = false;
        // 
        // frmDatabaseDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 38F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1114, 811);
        this.Controls.Add(this.txtDatabase);
        this.Controls.Add(this.lblDatabase);
        this.Controls.Add(this.btnTestConnection);
        this.Controls.Add(this.txtPort);
        this.Controls.Add(this.lblPort);
        this.Controls.Add(this.chkWindowsAuthentication);
        this.Controls.Add(this.lblWindowsAuthentication);
        this.Controls.Add(this.btnBrowsePath);
        this.Controls.Add(this.txtPassword);
        this.Controls.Add(this.lblPassword);
        this.Controls.Add(this.txtUsername);
        this.Controls.Add(this.lblUser);
        this.Controls.Add(this.cmbDatabase);
        this.Controls.Add(this.lblDatabaseType);
        this.Controls.Add(this.txtServer);
        this.Controls.Add(this.lblServer);
        this.Controls.Add(this.txtDatabasePath);
        this.Controls.Add(this.lblDatabasePath);
        this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.MinimumSize = new System.Drawing.Size(1130, 850);
        this.Name = "frmDatabaseDialog";
        this.Opacity = 0.98D;
        this.ShowIcon = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Style.MdiChild.IconHorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
        this.Style.MdiChild.IconVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
        this.Text = "DatabaseDialog";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDatabaseDialog_FormClosing);
        this.Load += new System.EventHandler(this.frmDatabaseDialog_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDatabaseDialog_HelpRequested);
        ((System.ComponentModel.ISupportInitialize)(this.cmbDatabase)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtUsername)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtServer)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDatabasePath)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkWindowsAuthentication)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtDatabase)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private Syncfusion.Windows.Forms.Tools.AutoLabel lblServer;
    private Syncfusion.Windows.Forms.Tools.TextBoxExt txtServer;
    private Syncfusion.Windows.Forms.Tools.AutoLabel lblDatabasePath;
    private Syncfusion.Windows.Forms.Tools.TextBoxExt txtDatabasePath;
    private Syncfusion.Windows.Forms.Tools.AutoLabel lblDatabaseType;
    private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cmbDatabase;
    private Syncfusion.Windows.Forms.Tools.AutoLabel lblUser;
    private Syncfusion.Windows.Forms.Tools.TextBoxExt txtUsername;
    private Syncfusion.Windows.Forms.Tools.TextBoxExt txtPassword;
    private Syncfusion.Windows.Forms.Tools.AutoLabel lblPassword;
    private Syncfusion.WinForms.Controls.SfButton btnBrowsePath;
    private Syncfusion.Windows.Forms.Tools.AutoLabel lblWindowsAuthentication;
    private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkWindowsAuthentication;
    private Syncfusion.Windows.Forms.Tools.AutoLabel lblPort;
    private Syncfusion.Windows.Forms.Tools.TextBoxExt txtPort;
    private Syncfusion.WinForms.Controls.SfButton btnTestConnection;
    private Syncfusion.Windows.Forms.Tools.TextBoxExt txtDatabase;
    private Syncfusion.Windows.Forms.Tools.AutoLabel lblDatabase;
    private Syncfusion.Windows.Forms.SfToolTip sfToolTip1;
}
