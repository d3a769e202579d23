namespace DorreRel.Forms
{
    partial class frmBasicUsersDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblUsername;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtUsername;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblPassword;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtPassword;
        private Syncfusion.WinForms.Controls.SfButton btnAdd;
        private Syncfusion.WinForms.Controls.SfButton btnRemove;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGrid1;
        private Syncfusion.WinForms.Controls.SfButton btnOK;
        private Syncfusion.WinForms.Controls.SfButton btnCancel;
        private Syncfusion.Windows.Forms.SfToolTip sfToolTip1;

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
            lblUsername = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            txtUsername = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            lblPassword = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            txtPassword = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            btnAdd = new Syncfusion.WinForms.Controls.SfButton();
            btnRemove = new Syncfusion.WinForms.Controls.SfButton();
            sfDataGrid1 = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            btnOK = new Syncfusion.WinForms.Controls.SfButton();
            btnCancel = new Syncfusion.WinForms.Controls.SfButton();
            sfToolTip1 = new Syncfusion.Windows.Forms.SfToolTip(components);

            ((System.ComponentModel.ISupportInitialize)txtUsername).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPassword).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGrid1).BeginInit();

            SuspendLayout();

            // lblUsername
            lblUsername.Location = new System.Drawing.Point(30, 30);
            lblUsername.Name = "lblUsername";
            lblUsername.Size = new System.Drawing.Size(111, 30);
            lblUsername.TabIndex = 0;
            lblUsername.Text = "Username";
            lblUsername.ThemeName = "Managed";

            // txtUsername
            txtUsername.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtUsername.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            txtUsername.BeforeTouchSize = new System.Drawing.Size(313, 37);
            txtUsername.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            txtUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtUsername.Location = new System.Drawing.Point(233, 25);
            txtUsername.Name = "txtUsername";
            txtUsername.PlaceholderText = "Username";
            txtUsername.Size = new System.Drawing.Size(313, 37);
            txtUsername.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Metro;
            txtUsername.TabIndex = 1;
            txtUsername.ThemeName = "Office2007";

            // lblPassword
            lblPassword.Location = new System.Drawing.Point(30, 80);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(103, 30);
            lblPassword.TabIndex = 2;
            lblPassword.Text = "Password";
            lblPassword.ThemeName = "Managed";

            // txtPassword
            txtPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPassword.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            txtPassword.BeforeTouchSize = new System.Drawing.Size(313, 37);
            txtPassword.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtPassword.Location = new System.Drawing.Point(233, 75);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.PlaceholderText = "Password";
            txtPassword.Size = new System.Drawing.Size(313, 37);
            txtPassword.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Metro;
            txtPassword.TabIndex = 3;
            txtPassword.ThemeName = "Office2007";
            txtPassword.KeyDown += txtPassword_KeyDown;

            // btnAdd
            btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnAdd.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            btnAdd.Location = new System.Drawing.Point(574, 52);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(60, 60);
            btnAdd.TabIndex = 4;
            btnAdd.ThemeName = "Managed";
            btnAdd.Click += btnAdd_Click;

            // btnRemove
            btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnRemove.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            btnRemove.Location = new System.Drawing.Point(652, 52);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(60, 60);
            btnRemove.TabIndex = 5;
            btnRemove.ThemeName = "Managed";
            btnRemove.Click += btnRemove_Click;

            // sfDataGrid1
            sfDataGrid1.AccessibleName = "Table";
            sfDataGrid1.AllowEditing = false;
            sfDataGrid1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            sfDataGrid1.Location = new System.Drawing.Point(30, 137);
            sfDataGrid1.Name = "sfDataGrid1";
            sfDataGrid1.PreviewRowHeight = 42;
            sfDataGrid1.Size = new System.Drawing.Size(682, 224);
            sfDataGrid1.Style.BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);
            sfDataGrid1.Style.CheckBoxStyle.CheckedBackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid1.Style.CheckBoxStyle.CheckedBorderColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid1.Style.CheckBoxStyle.IndeterminateBorderColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid1.Style.HyperlinkStyle.DefaultLinkColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid1.TabIndex = 6;
            sfDataGrid1.Text = "sfDataGrid1";
            sfDataGrid1.CellDoubleClick += sfDataGrid1_CellDoubleClick;
            sfDataGrid1.KeyDown += sfDataGrid1_KeyDown;

            // btnOK
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            btnOK.Location = new System.Drawing.Point(574, 384);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(60, 60);
            btnOK.TabIndex = 7;
            btnOK.ThemeName = "Managed";
            btnOK.Click += btnOK_Click;

            // btnCancel
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            btnCancel.Location = new System.Drawing.Point(652, 384);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(60, 60);
            btnCancel.TabIndex = 8;
            btnCancel.ThemeName = "Managed";
            btnCancel.Click += btnCancel_Click;

            // frmBasicUsersDialog
            AutoScaleDimensions = new System.Drawing.SizeF(12F, 30F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(752, 464);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(sfDataGrid1);
            Controls.Add(btnRemove);
            Controls.Add(btnAdd);
            Controls.Add(txtPassword);
            Controls.Add(lblPassword);
            Controls.Add(txtUsername);
            Controls.Add(lblUsername);
            Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmBasicUsersDialog";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Style.MdiChild.IconHorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            Style.MdiChild.IconVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            Text = "Manage Basic Auth Users";
            Load += frmBasicUsersDialog_Load;
            HelpRequested += frmBasicUsersDialog_HelpRequested;

            ((System.ComponentModel.ISupportInitialize)txtUsername).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPassword).EndInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGrid1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
