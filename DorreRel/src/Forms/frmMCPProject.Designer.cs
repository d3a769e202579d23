namespace DorreRel.Forms
{
    partial class frmMCPProject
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
            this.txtProjectName = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.txtVersion = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.txtPort = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.txtServerPath = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
            this.lblProjectName = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.lblVersion = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.lblPort = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.lblServerPath = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.lblFunctions = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.btnDatabase = new Syncfusion.WinForms.Controls.SfButton();
            this.btnAuthentication = new Syncfusion.WinForms.Controls.SfButton();
            this.btnAdd = new Syncfusion.WinForms.Controls.SfButton();
            this.btnEdit = new Syncfusion.WinForms.Controls.SfButton();
            this.btnDelete = new Syncfusion.WinForms.Controls.SfButton();
            this.btnSave = new Syncfusion.WinForms.Controls.SfButton();
            this.sfDataGrid1 = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            this.sfToolTip1 = new Syncfusion.Windows.Forms.SfToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProjectName
            // 
            this.lblProjectName.Location = new System.Drawing.Point(19, 32);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(220, 38);
            this.lblProjectName.TabIndex = 0;
            this.lblProjectName.Text = "ProjectName";
            this.lblProjectName.ThemeName = "Managed";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectName.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtProjectName.BeforeTouchSize = new System.Drawing.Size(669, 45);
            this.txtProjectName.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtProjectName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProjectName.Location = new System.Drawing.Point(282, 25);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtProjectName.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtProjectName.PlaceholderText = "Project Name";
            this.txtProjectName.Size = new System.Drawing.Size(669, 45);
            this.txtProjectName.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtProjectName.TabIndex = 1;
            this.txtProjectName.ThemeName = "Office2007";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(19, 102);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(220, 38);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "Version";
            this.lblVersion.ThemeName = "Managed";
            // 
            // txtVersion
            // 
            this.txtVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVersion.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtVersion.BeforeTouchSize = new System.Drawing.Size(300, 45);
            this.txtVersion.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVersion.Location = new System.Drawing.Point(282, 95);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtVersion.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtVersion.PlaceholderText = "Version";
            this.txtVersion.Size = new System.Drawing.Size(300, 45);
            this.txtVersion.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtVersion.TabIndex = 3;
            this.txtVersion.ThemeName = "Office2007";
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(19, 172);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(220, 38);
            this.lblPort.TabIndex = 4;
            this.lblPort.Text = "Port";
            this.lblPort.ThemeName = "Managed";
            // 
            // txtPort
            // 
            this.txtPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPort.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtPort.BeforeTouchSize = new System.Drawing.Size(300, 45);
            this.txtPort.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPort.Location = new System.Drawing.Point(282, 165);
            this.txtPort.Name = "txtPort";
            this.txtPort.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtPort.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtPort.PlaceholderText = "Port";
            this.txtPort.Size = new System.Drawing.Size(300, 45);
            this.txtPort.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtPort.TabIndex = 5;
            this.txtPort.ThemeName = "Office2007";
            // 
            // lblServerPath
            // 
            this.lblServerPath.Location = new System.Drawing.Point(19, 242);
            this.lblServerPath.Name = "lblServerPath";
            this.lblServerPath.Size = new System.Drawing.Size(220, 38);
            this.lblServerPath.TabIndex = 6;
            this.lblServerPath.Text = "ServerPath";
            this.lblServerPath.ThemeName = "Managed";
            // 
            // txtServerPath
            // 
            this.txtServerPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServerPath.BackColor = System.Drawing.Color.FromArgb(234, 242, 251);
            this.txtServerPath.BeforeTouchSize = new System.Drawing.Size(669, 45);
            this.txtServerPath.BorderColor = System.Drawing.Color.FromArgb(188, 208, 229);
            this.txtServerPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtServerPath.Location = new System.Drawing.Point(282, 235);
            this.txtServerPath.Name = "txtServerPath";
            this.txtServerPath.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Default;
            this.txtServerPath.Office2010ColorScheme = Syncfusion.Windows.Forms.Office2010Theme.Default;
            this.txtServerPath.PlaceholderText = "http://localhost";
            this.txtServerPath.Size = new System.Drawing.Size(669, 45);
            this.txtServerPath.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Office2007;
            this.txtServerPath.TabIndex = 7;
            this.txtServerPath.ThemeName = "Office2007";
            // 
            // lblFunctions
            // 
            this.lblFunctions.Location = new System.Drawing.Point(19, 385);
            this.lblFunctions.Name = "lblFunctions";
            this.lblFunctions.Size = new System.Drawing.Size(220, 38);
            this.lblFunctions.TabIndex = 10;
            this.lblFunctions.Text = "Functions";
            this.lblFunctions.ThemeName = "Managed";
            // 
            // btnDatabase
            // 
            this.btnDatabase.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnDatabase.Location = new System.Drawing.Point(282, 305);
            this.btnDatabase.Name = "btnDatabase";
            this.btnDatabase.Size = new System.Drawing.Size(300, 60);
            this.btnDatabase.TabIndex = 8;
            this.btnDatabase.Text = "Database";
            this.btnDatabase.Click += new System.EventHandler(this.btnDatabase_Click);
            // 
            // btnAuthentication
            // 
            this.btnAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAuthentication.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnAuthentication.Location = new System.Drawing.Point(651, 305);
            this.btnAuthentication.Name = "btnAuthentication";
            this.btnAuthentication.Size = new System.Drawing.Size(300, 60);
            this.btnAuthentication.TabIndex = 9;
            this.btnAuthentication.Text = "Authentication";
            this.btnAuthentication.Click += new System.EventHandler(this.btnAuthentication_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnAdd.Location = new System.Drawing.Point(911, 430);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 60);
            this.btnAdd.TabIndex = 12;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnEdit.Location = new System.Drawing.Point(911, 510);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(60, 60);
            this.btnEdit.TabIndex = 13;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnDelete.Location = new System.Drawing.Point(911, 590);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(60, 60);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Font = new System.Drawing.Font("Segoe UI Semibold", 9F);
            this.btnSave.Location = new System.Drawing.Point(911, 710);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(60, 60);
            this.btnSave.TabIndex = 15;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // sfDataGrid1
            // 
            this.sfDataGrid1.AccessibleName = "Table";
            this.sfDataGrid1.AllowEditing = false;
            this.sfDataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sfDataGrid1.Location = new System.Drawing.Point(19, 430);
            this.sfDataGrid1.Name = "sfDataGrid1";
            this.sfDataGrid1.PreviewRowHeight = 42;
            this.sfDataGrid1.Size = new System.Drawing.Size(862, 340);
            this.sfDataGrid1.Style.BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.sfDataGrid1.TabIndex = 11;
            this.sfDataGrid1.Text = "sfDataGrid1";
            this.sfDataGrid1.CellDoubleClick += sfDataGrid1_CellDoubleClick;
            // 
            // frmMCPProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(15F, 38F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 800);
            this.Controls.Add(this.sfDataGrid1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnAuthentication);
            this.Controls.Add(this.btnDatabase);
            this.Controls.Add(this.lblFunctions);
            this.Controls.Add(this.lblServerPath);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblProjectName);
            this.Controls.Add(this.txtServerPath);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.txtProjectName);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmMCPProject";
            this.Opacity = 0.98D;
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Style.MdiChild.IconHorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.Style.MdiChild.IconVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.Text = "MCP Project";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMCPProject_FormClosing);
            this.Load += new System.EventHandler(this.frmMCPProject_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMCPProject_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sfDataGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtProjectName;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtVersion;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtPort;
        private Syncfusion.Windows.Forms.Tools.TextBoxExt txtServerPath;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblProjectName;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblVersion;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblPort;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblServerPath;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblFunctions;
        private Syncfusion.WinForms.Controls.SfButton btnDatabase;
        private Syncfusion.WinForms.Controls.SfButton btnAuthentication;
        private Syncfusion.WinForms.Controls.SfButton btnAdd;
        private Syncfusion.WinForms.Controls.SfButton btnEdit;
        private Syncfusion.WinForms.Controls.SfButton btnDelete;
        private Syncfusion.WinForms.Controls.SfButton btnSave;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGrid1;
        private Syncfusion.Windows.Forms.SfToolTip sfToolTip1;
    }
}
