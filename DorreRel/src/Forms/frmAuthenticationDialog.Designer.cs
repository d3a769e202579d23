namespace DorreRel.Forms
{
    partial class frmAuthenticationDialog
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
            this.components = new System.ComponentModel.Container();
            this.lblAuthMethod = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.cmbAuthMethod = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.lblApiKey = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtApiKey = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblApiKeyHeader = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtApiKeyHeader = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblApiKeyQueryParam = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.chkApiKeyQueryParam = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblBasicUsers = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.btnManageUsers = new Syncfusion.WinForms.Controls.SfButton();
            this.lblBasicSecureConnection = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.chkBasicSecureConnection = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblJwtKey = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtJwtKey = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblJwtIssuer = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtJwtIssuer = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblJwtAudience = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtJwtAudience = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblJwtValidateIssuer = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.chkJwtValidateIssuer = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblJwtValidateAudience = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.chkJwtValidateAudience = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblJwtValidateLifetime = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.chkJwtValidateLifetime = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblJwtClockSkew = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtJwtClockSkew = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.lblOAuth2Authority = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtOAuth2Authority = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblOAuth2ClientId = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtOAuth2ClientId = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblOAuth2Audience = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtOAuth2Audience = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblOAuth2Scope = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtOAuth2Scope = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblOAuth2ValidateIssuer = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.chkOAuth2ValidateIssuer = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblOAuth2ValidateAudience = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.chkOAuth2ValidateAudience = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.lblOAuth2MetadataAddress = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.txtOAuth2MetadataAddress = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.btnTestAuthentication = new Syncfusion.WinForms.Controls.SfButton();
            this.sfToolTip1 = new Syncfusion.Windows.Forms.SfToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmbAuthMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtApiKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtApiKeyHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApiKeyQueryParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBasicSecureConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJwtKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJwtIssuer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJwtAudience)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJwtValidateIssuer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJwtValidateAudience)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJwtValidateLifetime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJwtClockSkew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOAuth2Authority)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOAuth2ClientId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOAuth2Audience)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOAuth2Scope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOAuth2ValidateIssuer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOAuth2ValidateAudience)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOAuth2MetadataAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAuthMethod
            // 
            this.lblAuthMethod.Location = new System.Drawing.Point(62, 88);
            this.lblAuthMethod.Name = "lblAuthMethod";
            this.lblAuthMethod.Size = new System.Drawing.Size(295, 38);
            this.lblAuthMethod.TabIndex = 0;
            this.lblAuthMethod.Text = "AuthenticationMethod";
            this.lblAuthMethod.ThemeName = "Managed";
            // 
            // cmbAuthMethod
            // 
            this.cmbAuthMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAuthMethod.BackColor = System.Drawing.Color.FromArgb(237, 245, 253);
            this.cmbAuthMethod.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.cmbAuthMethod.Height = 56;
            this.cmbAuthMethod.Location = new System.Drawing.Point(443, 81);
            this.cmbAuthMethod.Name = "cmbAuthMethod";
            this.cmbAuthMethod.Size = new System.Drawing.Size(546, 56);
            this.cmbAuthMethod.TabIndex = 1;
            this.cmbAuthMethod.TextBoxHeight = 48;
            this.cmbAuthMethod.ThemeName = "Managed";
            this.cmbAuthMethod.UseMetroButtonColor = true;
            this.cmbAuthMethod.UseMetroColorsInActiveMode = true;
            this.cmbAuthMethod.SelectedValueChanged += new System.EventHandler(this.cmbAuthMethod_SelectedValueChanged);
            // 
            // lblApiKey
            // 
            this.lblApiKey.Location = new System.Drawing.Point(62, 160);
            this.lblApiKey.Name = "lblApiKey";
            this.lblApiKey.Size = new System.Drawing.Size(111, 38);
            this.lblApiKey.TabIndex = 2;
            this.lblApiKey.Text = "API Key";
            this.lblApiKey.ThemeName = "Managed";
            this.lblApiKey.Visible = false;
            // 
            // txtApiKey
            // 
            this.txtApiKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtApiKey.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtApiKey.BeforeTouchSize = new System.Drawing.Size(546, 45);
            this.txtApiKey.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtApiKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtApiKey.Location = new System.Drawing.Point(443, 153);
            this.txtApiKey.Name = "txtApiKey";
            this.txtApiKey.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtApiKey.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtApiKey.PlaceholderText = "Enter your API Key";
            this.txtApiKey.Size = new System.Drawing.Size(546, 45);
            this.txtApiKey.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtApiKey.TabIndex = 3;
            this.txtApiKey.ThemeName = "Office2007";
            this.txtApiKey.Visible = false;
            this.txtApiKey.Leave += new System.EventHandler(this.txtApiKey_Leave);
            // 
            // lblApiKeyHeader
            // 
            this.lblApiKeyHeader.Location = new System.Drawing.Point(62, 230);
            this.lblApiKeyHeader.Name = "lblApiKeyHeader";
            this.lblApiKeyHeader.Size = new System.Drawing.Size(181, 38);
            this.lblApiKeyHeader.TabIndex = 4;
            this.lblApiKeyHeader.Text = "HeaderName";
            this.lblApiKeyHeader.ThemeName = "Managed";
            this.lblApiKeyHeader.Visible = false;
            // 
            // txtApiKeyHeader
            // 
            this.txtApiKeyHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtApiKeyHeader.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtApiKeyHeader.BeforeTouchSize = new System.Drawing.Size(546, 45);
            this.txtApiKeyHeader.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtApiKeyHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtApiKeyHeader.Location = new System.Drawing.Point(443, 223);
            this.txtApiKeyHeader.Name = "txtApiKeyHeader";
            this.txtApiKeyHeader.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtApiKeyHeader.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtApiKeyHeader.PlaceholderText = "X-API-KEY";
            this.txtApiKeyHeader.Size = new System.Drawing.Size(546, 45);
            this.txtApiKeyHeader.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtApiKeyHeader.TabIndex = 5;
            this.txtApiKeyHeader.ThemeName = "Office2007";
            this.txtApiKeyHeader.Visible = false;
            this.txtApiKeyHeader.Leave += new System.EventHandler(this.txtApiKeyHeader_Leave);
            // 
            // lblApiKeyQueryParam
            // 
            this.lblApiKeyQueryParam.Location = new System.Drawing.Point(62, 300);
            this.lblApiKeyQueryParam.Name = "lblApiKeyQueryParam";
            this.lblApiKeyQueryParam.Size = new System.Drawing.Size(287, 38);
            this.lblApiKeyQueryParam.TabIndex = 6;
            this.lblApiKeyQueryParam.Text = "AllowQueryParameter";
            this.lblApiKeyQueryParam.ThemeName = "Managed";
            this.lblApiKeyQueryParam.Visible = false;
            // 
            // chkApiKeyQueryParam
            // 
            this.chkApiKeyQueryParam.AccessibilityEnabled = true;
            this.chkApiKeyQueryParam.BeforeTouchSize = new System.Drawing.Size(62, 38);
            this.chkApiKeyQueryParam.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.chkApiKeyQueryParam.ImageCheckBoxSize = new System.Drawing.Size(19, 19);
            this.chkApiKeyQueryParam.Location = new System.Drawing.Point(443, 298);
            this.chkApiKeyQueryParam.Name = "chkApiKeyQueryParam";
            this.chkApiKeyQueryParam.Size = new System.Drawing.Size(62, 38);
            this.chkApiKeyQueryParam.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
            this.chkApiKeyQueryParam.TabIndex = 7;
            this.chkApiKeyQueryParam.ThemeName = "Metro";
            this.chkApiKeyQueryParam.Visible = false;
            this.chkApiKeyQueryParam.CheckedChanged += new System.EventHandler(this.chkApiKeyQueryParam_CheckedChanged);
            // 
            // lblBasicUsers
            // 
            this.lblBasicUsers.Location = new System.Drawing.Point(62, 160);
            this.lblBasicUsers.Name = "lblBasicUsers";
            this.lblBasicUsers.Size = new System.Drawing.Size(85, 38);
            this.lblBasicUsers.TabIndex = 8;
            this.lblBasicUsers.Text = "Users";
            this.lblBasicUsers.ThemeName = "Managed";
            this.lblBasicUsers.Visible = false;
            // 
            // btnManageUsers
            // 
            this.btnManageUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManageUsers.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManageUsers.Location = new System.Drawing.Point(443, 153);
            this.btnManageUsers.Name = "btnManageUsers";
            this.btnManageUsers.Size = new System.Drawing.Size(546, 45);
            this.btnManageUsers.TabIndex = 9;
            this.btnManageUsers.Text = "ManageUsers";
            this.btnManageUsers.ThemeName = "Managed";
            this.btnManageUsers.Visible = false;
            this.btnManageUsers.Click += new System.EventHandler(this.btnManageUsers_Click);
            // 
            // lblBasicSecureConnection
            // 
            this.lblBasicSecureConnection.Location = new System.Drawing.Point(62, 230);
            this.lblBasicSecureConnection.Name = "lblBasicSecureConnection";
            this.lblBasicSecureConnection.Size = new System.Drawing.Size(337, 38);
            this.lblBasicSecureConnection.TabIndex = 10;
            this.lblBasicSecureConnection.Text = "RequireSecureConnection";
            this.lblBasicSecureConnection.ThemeName = "Managed";
            this.lblBasicSecureConnection.Visible = false;
            // 
            // chkBasicSecureConnection
            // 
            this.chkBasicSecureConnection.AccessibilityEnabled = true;
            this.chkBasicSecureConnection.BeforeTouchSize = new System.Drawing.Size(62, 38);
            this.chkBasicSecureConnection.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.chkBasicSecureConnection.ImageCheckBoxSize = new System.Drawing.Size(19, 19);
            this.chkBasicSecureConnection.Location = new System.Drawing.Point(443, 228);
            this.chkBasicSecureConnection.Name = "chkBasicSecureConnection";
            this.chkBasicSecureConnection.Size = new System.Drawing.Size(62, 38);
            this.chkBasicSecureConnection.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
            this.chkBasicSecureConnection.TabIndex = 11;
            this.chkBasicSecureConnection.ThemeName = "Metro";
            this.chkBasicSecureConnection.Visible = false;
            this.chkBasicSecureConnection.CheckedChanged += new System.EventHandler(this.chkBasicSecureConnection_CheckedChanged);
            // 
            // lblJwtKey
            // 
            this.lblJwtKey.Location = new System.Drawing.Point(62, 160);
            this.lblJwtKey.Name = "lblJwtKey";
            this.lblJwtKey.Size = new System.Drawing.Size(114, 38);
            this.lblJwtKey.TabIndex = 12;
            this.lblJwtKey.Text = "JWTKey";
            this.lblJwtKey.ThemeName = "Managed";
            this.lblJwtKey.Visible = false;
            // 
            // txtJwtKey
            // 
            this.txtJwtKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtJwtKey.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtJwtKey.BeforeTouchSize = new System.Drawing.Size(546, 45);
            this.txtJwtKey.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtJwtKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtJwtKey.Location = new System.Drawing.Point(443, 153);
            this.txtJwtKey.Name = "txtJwtKey";
            this.txtJwtKey.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtJwtKey.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtJwtKey.PlaceholderText = "JWT Secret Key (min. 256 bit)";
            this.txtJwtKey.Size = new System.Drawing.Size(546, 45);
            this.txtJwtKey.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtJwtKey.TabIndex = 13;
            this.txtJwtKey.ThemeName = "Office2007";
            this.txtJwtKey.Visible = false;
            this.txtJwtKey.Leave += new System.EventHandler(this.txtJwtKey_Leave);
            // 
            // lblJwtIssuer
            // 
            this.lblJwtIssuer.Location = new System.Drawing.Point(62, 230);
            this.lblJwtIssuer.Name = "lblJwtIssuer";
            this.lblJwtIssuer.Size = new System.Drawing.Size(89, 38);
            this.lblJwtIssuer.TabIndex = 14;
            this.lblJwtIssuer.Text = "Issuer";
            this.lblJwtIssuer.ThemeName = "Managed";
            this.lblJwtIssuer.Visible = false;
            // 
            // txtJwtIssuer
            // 
            this.txtJwtIssuer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtJwtIssuer.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtJwtIssuer.BeforeTouchSize = new System.Drawing.Size(546, 45);
            this.txtJwtIssuer.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtJwtIssuer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtJwtIssuer.Location = new System.Drawing.Point(443, 223);
            this.txtJwtIssuer.Name = "txtJwtIssuer";
            this.txtJwtIssuer.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtJwtIssuer.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtJwtIssuer.PlaceholderText = "JWT Issuer (optional)";
            this.txtJwtIssuer.Size = new System.Drawing.Size(546, 45);
            this.txtJwtIssuer.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtJwtIssuer.TabIndex = 15;
            this.txtJwtIssuer.ThemeName = "Office2007";
            this.txtJwtIssuer.Visible = false;
            this.txtJwtIssuer.Leave += new System.EventHandler(this.txtJwtIssuer_Leave);
            // 
            // lblJwtAudience
            // 
            this.lblJwtAudience.Location = new System.Drawing.Point(62, 300);
            this.lblJwtAudience.Name = "lblJwtAudience";
            this.lblJwtAudience.Size = new System.Drawing.Size(133, 38);
            this.lblJwtAudience.TabIndex = 16;
            this.lblJwtAudience.Text = "Audience";
            this.lblJwtAudience.ThemeName = "Managed";
            this.lblJwtAudience.Visible = false;
            // 
            // txtJwtAudience
            // 
            this.txtJwtAudience.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtJwtAudience.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtJwtAudience.BeforeTouchSize = new System.Drawing.Size(546, 45);
            this.txtJwtAudience.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtJwtAudience.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtJwtAudience.Location = new System.Drawing.Point(443, 293);
            this.txtJwtAudience.Name = "txtJwtAudience";
            this.txtJwtAudience.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtJwtAudience.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtJwtAudience.PlaceholderText = "JWT Audience (optional)";
            this.txtJwtAudience.Size = new System.Drawing.Size(546, 45);
            this.txtJwtAudience.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtJwtAudience.TabIndex = 17;
            this.txtJwtAudience.ThemeName = "Office2007";
            this.txtJwtAudience.Visible = false;
            this.txtJwtAudience.Leave += new System.EventHandler(this.txtJwtAudience_Leave);
            // 
            // lblJwtValidateIssuer
            // 
            this.lblJwtValidateIssuer.Location = new System.Drawing.Point(62, 370);
            this.lblJwtValidateIssuer.Name = "lblJwtValidateIssuer";
            this.lblJwtValidateIssuer.Size = new System.Drawing.Size(186, 38);
            this.lblJwtValidateIssuer.TabIndex = 18;
            this.lblJwtValidateIssuer.Text = "ValidateIssuer";
            this.lblJwtValidateIssuer.ThemeName = "Managed";
            this.lblJwtValidateIssuer.Visible = false;
            // 
            // chkJwtValidateIssuer
            // 
            this.chkJwtValidateIssuer.AccessibilityEnabled = true;
            this.chkJwtValidateIssuer.BeforeTouchSize = new System.Drawing.Size(62, 38);
            this.chkJwtValidateIssuer.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.chkJwtValidateIssuer.ImageCheckBoxSize = new System.Drawing.Size(19, 19);
            this.chkJwtValidateIssuer.Location = new System.Drawing.Point(443, 368);
            this.chkJwtValidateIssuer.Name = "chkJwtValidateIssuer";
            this.chkJwtValidateIssuer.Size = new System.Drawing.Size(62, 38);
            this.chkJwtValidateIssuer.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
            this.chkJwtValidateIssuer.TabIndex = 19;
            this.chkJwtValidateIssuer.ThemeName = "Metro";
            this.chkJwtValidateIssuer.Visible = false;
            this.chkJwtValidateIssuer.CheckedChanged += new System.EventHandler(this.chkJwtValidateIssuer_CheckedChanged);
            // 
            // lblJwtValidateAudience
            // 
            this.lblJwtValidateAudience.Location = new System.Drawing.Point(62, 440);
            this.lblJwtValidateAudience.Name = "lblJwtValidateAudience";
            this.lblJwtValidateAudience.Size = new System.Drawing.Size(230, 38);
            this.lblJwtValidateAudience.TabIndex = 20;
            this.lblJwtValidateAudience.Text = "ValidateAudience";
            this.lblJwtValidateAudience.ThemeName = "Managed";
            this.lblJwtValidateAudience.Visible = false;
            // 
            // chkJwtValidateAudience
            // 
            this.chkJwtValidateAudience.AccessibilityEnabled = true;
            this.chkJwtValidateAudience.BeforeTouchSize = new System.Drawing.Size(62, 38);
            this.chkJwtValidateAudience.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.chkJwtValidateAudience.ImageCheckBoxSize = new System.Drawing.Size(19, 19);
            this.chkJwtValidateAudience.Location = new System.Drawing.Point(443, 438);
            this.chkJwtValidateAudience.Name = "chkJwtValidateAudience";
            this.chkJwtValidateAudience.Size = new System.Drawing.Size(62, 38);
            this.chkJwtValidateAudience.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
            this.chkJwtValidateAudience.TabIndex = 21;
            this.chkJwtValidateAudience.ThemeName = "Metro";
            this.chkJwtValidateAudience.Visible = false;
            this.chkJwtValidateAudience.CheckedChanged += new System.EventHandler(this.chkJwtValidateAudience_CheckedChanged);
            // 
            // lblJwtValidateLifetime
            // 
            this.lblJwtValidateLifetime.Location = new System.Drawing.Point(62, 510);
            this.lblJwtValidateLifetime.Name = "lblJwtValidateLifetime";
            this.lblJwtValidateLifetime.Size = new System.Drawing.Size(213, 38);
            this.lblJwtValidateLifetime.TabIndex = 22;
            this.lblJwtValidateLifetime.Text = "ValidateLifetime";
            this.lblJwtValidateLifetime.ThemeName = "Managed";
            this.lblJwtValidateLifetime.Visible = false;
            // 
            // chkJwtValidateLifetime
            // 
            this.chkJwtValidateLifetime.AccessibilityEnabled = true;
            this.chkJwtValidateLifetime.BeforeTouchSize = new System.Drawing.Size(62, 38);
            this.chkJwtValidateLifetime.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.chkJwtValidateLifetime.ImageCheckBoxSize = new System.Drawing.Size(19, 19);
            this.chkJwtValidateLifetime.Location = new System.Drawing.Point(443, 508);
            this.chkJwtValidateLifetime.Name = "chkJwtValidateLifetime";
            this.chkJwtValidateLifetime.Size = new System.Drawing.Size(62, 38);
            this.chkJwtValidateLifetime.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
            this.chkJwtValidateLifetime.TabIndex = 23;
            this.chkJwtValidateLifetime.ThemeName = "Metro";
            this.chkJwtValidateLifetime.Visible = false;
            this.chkJwtValidateLifetime.CheckedChanged += new System.EventHandler(this.chkJwtValidateLifetime_CheckedChanged);
            // 
            // lblJwtClockSkew
            // 
            this.lblJwtClockSkew.Location = new System.Drawing.Point(62, 580);
            this.lblJwtClockSkew.Name = "lblJwtClockSkew";
            this.lblJwtClockSkew.Size = new System.Drawing.Size(148, 38);
            this.lblJwtClockSkew.TabIndex = 24;
            this.lblJwtClockSkew.Text = "ClockSkew";
            this.lblJwtClockSkew.ThemeName = "Managed";
            this.lblJwtClockSkew.Visible = false;
            // 
            // txtJwtClockSkew
            // 
            this.txtJwtClockSkew.AccessibilityEnabled = true;
            this.txtJwtClockSkew.BackGroundColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtJwtClockSkew.BeforeTouchSize = new System.Drawing.Size(546, 45);
            this.txtJwtClockSkew.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtJwtClockSkew.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtJwtClockSkew.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtJwtClockSkew.IntegerValue = ((long)(0));
            this.txtJwtClockSkew.Location = new System.Drawing.Point(443, 573);
            this.txtJwtClockSkew.Name = "txtJwtClockSkew";
            this.txtJwtClockSkew.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtJwtClockSkew.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtJwtClockSkew.Size = new System.Drawing.Size(150, 45);
            this.txtJwtClockSkew.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtJwtClockSkew.TabIndex = 25;
            this.txtJwtClockSkew.ThemeName = "Office2007";
            this.txtJwtClockSkew.Visible = false;
            this.txtJwtClockSkew.Leave += new System.EventHandler(this.txtJwtClockSkew_Leave);
            // 
            // lblOAuth2Authority
            // 
            this.lblOAuth2Authority.Location = new System.Drawing.Point(62, 160);
            this.lblOAuth2Authority.Name = "lblOAuth2Authority";
            this.lblOAuth2Authority.Size = new System.Drawing.Size(132, 38);
            this.lblOAuth2Authority.TabIndex = 26;
            this.lblOAuth2Authority.Text = "Authority";
            this.lblOAuth2Authority.ThemeName = "Managed";
            this.lblOAuth2Authority.Visible = false;
            // 
            // txtOAuth2Authority
            // 
            this.txtOAuth2Authority.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOAuth2Authority.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtOAuth2Authority.BeforeTouchSize = new System.Drawing.Size(546, 45);
            this.txtOAuth2Authority.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtOAuth2Authority.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOAuth2Authority.Location = new System.Drawing.Point(443, 153);
            this.txtOAuth2Authority.Name = "txtOAuth2Authority";
            this.txtOAuth2Authority.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtOAuth2Authority.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtOAuth2Authority.PlaceholderText = "https://login.microsoftonline.com/tenant";
            this.txtOAuth2Authority.Size = new System.Drawing.Size(546, 45);
            this.txtOAuth2Authority.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtOAuth2Authority.TabIndex = 27;
            this.txtOAuth2Authority.ThemeName = "Office2007";
            this.txtOAuth2Authority.Visible = false;
            this.txtOAuth2Authority.Leave += new System.EventHandler(this.txtOAuth2Authority_Leave);
            // 
            // lblOAuth2ClientId
            // 
            this.lblOAuth2ClientId.Location = new System.Drawing.Point(62, 230);
            this.lblOAuth2ClientId.Name = "lblOAuth2ClientId";
            this.lblOAuth2ClientId.Size = new System.Drawing.Size(115, 38);
            this.lblOAuth2ClientId.TabIndex = 28;
            this.lblOAuth2ClientId.Text = "ClientID";
            this.lblOAuth2ClientId.ThemeName = "Managed";
            this.lblOAuth2ClientId.Visible = false;
            // 
            // txtOAuth2ClientId
            // 
            this.txtOAuth2ClientId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOAuth2ClientId.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtOAuth2ClientId.BeforeTouchSize = new System.Drawing.Size(546, 45);
            this.txtOAuth2ClientId.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtOAuth2ClientId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOAuth2ClientId.Location = new System.Drawing.Point(443, 223);
            this.txtOAuth2ClientId.Name = "txtOAuth2ClientId";
            this.txtOAuth2ClientId.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtOAuth2ClientId.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtOAuth2ClientId.PlaceholderText = "Client ID";
            this.txtOAuth2ClientId.Size = new System.Drawing.Size(546, 45);
            this.txtOAuth2ClientId.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtOAuth2ClientId.TabIndex = 29;
            this.txtOAuth2ClientId.ThemeName = "Office2007";
            this.txtOAuth2ClientId.Visible = false;
            this.txtOAuth2ClientId.Leave += new System.EventHandler(this.txtOAuth2ClientId_Leave);
            // 
            // lblOAuth2Audience
            // 
            this.lblOAuth2Audience.Location = new System.Drawing.Point(62, 300);
            this.lblOAuth2Audience.Name = "lblOAuth2Audience";
            this.lblOAuth2Audience.Size = new System.Drawing.Size(133, 38);
            this.lblOAuth2Audience.TabIndex = 30;
            this.lblOAuth2Audience.Text = "Audience";
            this.lblOAuth2Audience.ThemeName = "Managed";
            this.lblOAuth2Audience.Visible = false;
            // 
            // txtOAuth2Audience
            // 
            this.txtOAuth2Audience.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOAuth2Audience.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtOAuth2Audience.BeforeTouchSize = new System.Drawing.Size(546, 45);
            this.txtOAuth2Audience.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtOAuth2Audience.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOAuth2Audience.Location = new System.Drawing.Point(443, 293);
            this.txtOAuth2Audience.Name = "txtOAuth2Audience";
            this.txtOAuth2Audience.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtOAuth2Audience.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtOAuth2Audience.PlaceholderText = "api://your-api";
            this.txtOAuth2Audience.Size = new System.Drawing.Size(546, 45);
            this.txtOAuth2Audience.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtOAuth2Audience.TabIndex = 31;
            this.txtOAuth2Audience.ThemeName = "Office2007";
            this.txtOAuth2Audience.Visible = false;
            this.txtOAuth2Audience.Leave += new System.EventHandler(this.txtOAuth2Audience_Leave);
            // 
            // lblOAuth2Scope
            // 
            this.lblOAuth2Scope.Location = new System.Drawing.Point(62, 370);
            this.lblOAuth2Scope.Name = "lblOAuth2Scope";
            this.lblOAuth2Scope.Size = new System.Drawing.Size(92, 38);
            this.lblOAuth2Scope.TabIndex = 32;
            this.lblOAuth2Scope.Text = "Scope";
            this.lblOAuth2Scope.ThemeName = "Managed";
            this.lblOAuth2Scope.Visible = false;
            // 
            // txtOAuth2Scope
            // 
            this.txtOAuth2Scope.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOAuth2Scope.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtOAuth2Scope.BeforeTouchSize = new System.Drawing.Size(546, 45);
            this.txtOAuth2Scope.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtOAuth2Scope.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOAuth2Scope.Location = new System.Drawing.Point(443, 363);
            this.txtOAuth2Scope.Name = "txtOAuth2Scope";
            this.txtOAuth2Scope.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtOAuth2Scope.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtOAuth2Scope.PlaceholderText = "read write";
            this.txtOAuth2Scope.Size = new System.Drawing.Size(546, 45);
            this.txtOAuth2Scope.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtOAuth2Scope.TabIndex = 33;
            this.txtOAuth2Scope.ThemeName = "Office2007";
            this.txtOAuth2Scope.Visible = false;
            this.txtOAuth2Scope.Leave += new System.EventHandler(this.txtOAuth2Scope_Leave);
            // 
            // lblOAuth2ValidateIssuer
            // 
            this.lblOAuth2ValidateIssuer.Location = new System.Drawing.Point(62, 440);
            this.lblOAuth2ValidateIssuer.Name = "lblOAuth2ValidateIssuer";
            this.lblOAuth2ValidateIssuer.Size = new System.Drawing.Size(186, 38);
            this.lblOAuth2ValidateIssuer.TabIndex = 34;
            this.lblOAuth2ValidateIssuer.Text = "ValidateIssuer";
            this.lblOAuth2ValidateIssuer.ThemeName = "Managed";
            this.lblOAuth2ValidateIssuer.Visible = false;
            // 
            // chkOAuth2ValidateIssuer
            // 
            this.chkOAuth2ValidateIssuer.AccessibilityEnabled = true;
            this.chkOAuth2ValidateIssuer.BeforeTouchSize = new System.Drawing.Size(62, 38);
            this.chkOAuth2ValidateIssuer.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.chkOAuth2ValidateIssuer.ImageCheckBoxSize = new System.Drawing.Size(19, 19);
            this.chkOAuth2ValidateIssuer.Location = new System.Drawing.Point(443, 438);
            this.chkOAuth2ValidateIssuer.Name = "chkOAuth2ValidateIssuer";
            this.chkOAuth2ValidateIssuer.Size = new System.Drawing.Size(62, 38);
            this.chkOAuth2ValidateIssuer.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
            this.chkOAuth2ValidateIssuer.TabIndex = 35;
            this.chkOAuth2ValidateIssuer.ThemeName = "Metro";
            this.chkOAuth2ValidateIssuer.Visible = false;
            this.chkOAuth2ValidateIssuer.CheckedChanged += new System.EventHandler(this.chkOAuth2ValidateIssuer_CheckedChanged);
            // 
            // lblOAuth2ValidateAudience
            // 
            this.lblOAuth2ValidateAudience.Location = new System.Drawing.Point(62, 508);
            this.lblOAuth2ValidateAudience.Name = "lblOAuth2ValidateAudience";
            this.lblOAuth2ValidateAudience.Size = new System.Drawing.Size(230, 38);
            this.lblOAuth2ValidateAudience.TabIndex = 36;
            this.lblOAuth2ValidateAudience.Text = "ValidateAudience";
            this.lblOAuth2ValidateAudience.ThemeName = "Managed";
            this.lblOAuth2ValidateAudience.Visible = false;
            // 
            // chkOAuth2ValidateAudience
            // 
            this.chkOAuth2ValidateAudience.AccessibilityEnabled = true;
            this.chkOAuth2ValidateAudience.BeforeTouchSize = new System.Drawing.Size(62, 38);
            this.chkOAuth2ValidateAudience.Border3DStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.chkOAuth2ValidateAudience.ImageCheckBoxSize = new System.Drawing.Size(19, 19);
            this.chkOAuth2ValidateAudience.Location = new System.Drawing.Point(443, 508);
            this.chkOAuth2ValidateAudience.Name = "chkOAuth2ValidateAudience";
            this.chkOAuth2ValidateAudience.Size = new System.Drawing.Size(62, 38);
            this.chkOAuth2ValidateAudience.Style = Syncfusion.Windows.Forms.Tools.CheckBoxAdvStyle.Metro;
            this.chkOAuth2ValidateAudience.TabIndex = 37;
            this.chkOAuth2ValidateAudience.ThemeName = "Metro";
            this.chkOAuth2ValidateAudience.Visible = false;
            this.chkOAuth2ValidateAudience.CheckedChanged += new System.EventHandler(this.chkOAuth2ValidateAudience_CheckedChanged);
            // 
            // lblOAuth2MetadataAddress
            // 
            this.lblOAuth2MetadataAddress.Location = new System.Drawing.Point(62, 580);
            this.lblOAuth2MetadataAddress.Name = "lblOAuth2MetadataAddress";
            this.lblOAuth2MetadataAddress.Size = new System.Drawing.Size(232, 38);
            this.lblOAuth2MetadataAddress.TabIndex = 38;
            this.lblOAuth2MetadataAddress.Text = "MetadataAddress";
            this.lblOAuth2MetadataAddress.ThemeName = "Managed";
            this.lblOAuth2MetadataAddress.Visible = false;
            // 
            // txtOAuth2MetadataAddress
            // 
            this.txtOAuth2MetadataAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOAuth2MetadataAddress.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtOAuth2MetadataAddress.BeforeTouchSize = new System.Drawing.Size(546, 45);
            this.txtOAuth2MetadataAddress.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtOAuth2MetadataAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOAuth2MetadataAddress.Location = new System.Drawing.Point(443, 573);
            this.txtOAuth2MetadataAddress.Name = "txtOAuth2MetadataAddress";
            this.txtOAuth2MetadataAddress.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtOAuth2MetadataAddress.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtOAuth2MetadataAddress.PlaceholderText = ".well-known/openid-configuration";
            this.txtOAuth2MetadataAddress.Size = new System.Drawing.Size(546, 45);
            this.txtOAuth2MetadataAddress.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtOAuth2MetadataAddress.TabIndex = 39;
            this.txtOAuth2MetadataAddress.ThemeName = "Office2007";
            this.txtOAuth2MetadataAddress.Visible = false;
            this.txtOAuth2MetadataAddress.Leave += new System.EventHandler(this.txtOAuth2MetadataAddress_Leave);
            // 
            // btnTestAuthentication
            // 
            this.btnTestAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTestAuthentication.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTestAuthentication.Location = new System.Drawing.Point(62, 692);
            this.btnTestAuthentication.Name = "btnTestAuthentication";
            this.btnTestAuthentication.Size = new System.Drawing.Size(927, 63);
            this.btnTestAuthentication.TabIndex = 50;
            this.btnTestAuthentication.Text = "Test Authentication";
            this.btnTestAuthentication.ThemeName = "Managed";
            this.btnTestAuthentication.Click += new System.EventHandler(this.btnTestAuthentication_Click);
            // 
            // frmAuthenticationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 38F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1114, 811);
            this.Controls.Add(this.txtOAuth2Audience);
            this.Controls.Add(this.btnTestAuthentication);
            this.Controls.Add(this.txtOAuth2MetadataAddress);
            this.Controls.Add(this.lblOAuth2MetadataAddress);
            this.Controls.Add(this.chkOAuth2ValidateAudience);
            this.Controls.Add(this.lblOAuth2ValidateAudience);
            this.Controls.Add(this.chkOAuth2ValidateIssuer);
            this.Controls.Add(this.lblOAuth2ValidateIssuer);
            this.Controls.Add(this.txtOAuth2Scope);
            this.Controls.Add(this.lblOAuth2Scope);
            this.Controls.Add(this.txtOAuth2ClientId);
            this.Controls.Add(this.lblOAuth2ClientId);
            this.Controls.Add(this.txtOAuth2Authority);
            this.Controls.Add(this.lblOAuth2Authority);
            this.Controls.Add(this.txtJwtClockSkew);
            this.Controls.Add(this.lblJwtClockSkew);
            this.Controls.Add(this.chkJwtValidateLifetime);
            this.Controls.Add(this.lblJwtValidateLifetime);
            this.Controls.Add(this.chkJwtValidateAudience);
            this.Controls.Add(this.lblJwtValidateAudience);
            this.Controls.Add(this.chkJwtValidateIssuer);
            this.Controls.Add(this.lblJwtValidateIssuer);
            this.Controls.Add(this.txtJwtAudience);
            this.Controls.Add(this.lblJwtAudience);
            this.Controls.Add(this.txtJwtIssuer);
            this.Controls.Add(this.lblJwtIssuer);
            this.Controls.Add(this.txtJwtKey);
            this.Controls.Add(this.lblJwtKey);
            this.Controls.Add(this.chkBasicSecureConnection);
            this.Controls.Add(this.lblBasicSecureConnection);
            this.Controls.Add(this.btnManageUsers);
            this.Controls.Add(this.lblBasicUsers);
            this.Controls.Add(this.chkApiKeyQueryParam);
            this.Controls.Add(this.txtApiKeyHeader);
            this.Controls.Add(this.lblApiKeyHeader);
            this.Controls.Add(this.txtApiKey);
            this.Controls.Add(this.lblApiKey);
            this.Controls.Add(this.cmbAuthMethod);
            this.Controls.Add(this.lblAuthMethod);
            this.Controls.Add(this.lblApiKeyQueryParam);
            this.Controls.Add(this.lblOAuth2Audience);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MinimumSize = new System.Drawing.Size(1130, 850);
            this.Name = "frmAuthenticationDialog";
            this.Opacity = 0.98D;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style.MdiChild.IconHorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.Style.MdiChild.IconVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.Text = "AuthenticationDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAuthenticationDialog_FormClosing);
            this.Load += new System.EventHandler(this.frmAuthenticationDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAuthenticationDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.cmbAuthMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtApiKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtApiKeyHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApiKeyQueryParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBasicSecureConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJwtKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJwtIssuer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJwtAudience)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJwtValidateIssuer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJwtValidateAudience)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJwtValidateLifetime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJwtClockSkew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOAuth2Authority)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOAuth2ClientId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOAuth2Audience)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOAuth2Scope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOAuth2ValidateIssuer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOAuth2ValidateAudience)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOAuth2MetadataAddress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.AutoLabel lblAuthMethod;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cmbAuthMethod;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblApiKey;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtApiKey;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblApiKeyHeader;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtApiKeyHeader;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblApiKeyQueryParam;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkApiKeyQueryParam;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblBasicUsers;
        private Syncfusion.WinForms.Controls.SfButton btnManageUsers;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblBasicSecureConnection;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkBasicSecureConnection;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblJwtKey;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtJwtKey;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblJwtIssuer;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtJwtIssuer;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblJwtAudience;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtJwtAudience;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblJwtValidateIssuer;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkJwtValidateIssuer;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblJwtValidateAudience;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkJwtValidateAudience;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblJwtValidateLifetime;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkJwtValidateLifetime;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblJwtClockSkew;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox txtJwtClockSkew;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblOAuth2Authority;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtOAuth2Authority;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblOAuth2ClientId;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtOAuth2ClientId;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblOAuth2Audience;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtOAuth2Audience;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblOAuth2Scope;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtOAuth2Scope;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblOAuth2ValidateIssuer;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkOAuth2ValidateIssuer;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblOAuth2ValidateAudience;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv chkOAuth2ValidateAudience;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblOAuth2MetadataAddress;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtOAuth2MetadataAddress;
        private Syncfusion.WinForms.Controls.SfButton btnTestAuthentication;
        private Syncfusion.Windows.Forms.SfToolTip sfToolTip1;
    }
}
