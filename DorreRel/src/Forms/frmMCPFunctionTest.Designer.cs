namespace DorreRel.Forms
{
    partial class frmMCPFunctionTest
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
            components = new System.ComponentModel.Container();
            sfToolTip1 = new Syncfusion.Windows.Forms.SfToolTip(components);
            sfDataGrid1 = new Syncfusion.WinForms.DataGrid.SfDataGrid();
            btnTest = new Syncfusion.WinForms.Controls.SfButton();
            lblInput = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            lblResult = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            sfDataGrid2 = new Syncfusion.WinForms.DataGrid.SfDataGrid();

            ((System.ComponentModel.ISupportInitialize)sfDataGrid1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGrid2).BeginInit();

            SuspendLayout();

            // sfToolTip1
            sfToolTip1.ThemeName = "";

            // sfDataGrid1
            sfDataGrid1.AccessibleName = "Table";
            sfDataGrid1.AllowEditing = false;
            sfDataGrid1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            sfDataGrid1.Location = new System.Drawing.Point(50, 116);
            sfDataGrid1.Name = "sfDataGrid1";
            sfDataGrid1.PreviewRowHeight = 42;
            sfDataGrid1.Size = new System.Drawing.Size(757, 199);
            sfDataGrid1.Style.BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);
            sfDataGrid1.Style.CheckBoxStyle.CheckedBackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid1.Style.CheckBoxStyle.CheckedBorderColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid1.Style.CheckBoxStyle.IndeterminateBorderColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid1.Style.HyperlinkStyle.DefaultLinkColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid1.TabIndex = 121;
            sfDataGrid1.Text = "sfDataGrid1";

            // btnTest
            btnTest.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnTest.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnTest.Location = new System.Drawing.Point(747, 328);
            btnTest.Name = "btnTest";
            btnTest.Size = new System.Drawing.Size(60, 60);
            btnTest.TabIndex = 124;
            btnTest.ThemeName = "Managed";
            btnTest.Click += btnTest_Click;

            // lblInput
            lblInput.Location = new System.Drawing.Point(50, 54);
            lblInput.Name = "lblInput";
            lblInput.Size = new System.Drawing.Size(155, 38);
            lblInput.TabIndex = 125;
            lblInput.Text = "Parameters";

            // lblResult
            lblResult.Location = new System.Drawing.Point(50, 341);
            lblResult.Name = "lblResult";
            lblResult.Size = new System.Drawing.Size(92, 38);
            lblResult.TabIndex = 126;
            lblResult.Text = "Result";

            // sfDataGrid2
            sfDataGrid2.AccessibleName = "Table";
            sfDataGrid2.AllowEditing = false;
            sfDataGrid2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            sfDataGrid2.Location = new System.Drawing.Point(50, 408);
            sfDataGrid2.Name = "sfDataGrid2";
            sfDataGrid2.PreviewRowHeight = 42;
            sfDataGrid2.Size = new System.Drawing.Size(757, 298);
            sfDataGrid2.Style.BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);
            sfDataGrid2.Style.CheckBoxStyle.CheckedBackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid2.Style.CheckBoxStyle.CheckedBorderColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid2.Style.CheckBoxStyle.IndeterminateBorderColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid2.Style.HyperlinkStyle.DefaultLinkColor = System.Drawing.Color.FromArgb(0, 120, 215);
            sfDataGrid2.TabIndex = 127;
            sfDataGrid2.Text = "sfDataGrid2";

            // frmMCPFunctionTest
            AutoScaleDimensions = new System.Drawing.SizeF(15F, 38F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(859, 767);
            Controls.Add(sfDataGrid2);
            Controls.Add(lblResult);
            Controls.Add(lblInput);
            Controls.Add(btnTest);
            Controls.Add(sfDataGrid1);
            Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            Name = "frmMCPFunctionTest";
            Opacity = 0.98D;
            ShowIcon = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Style.MdiChild.IconHorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            Style.MdiChild.IconVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            Text = "MCP Function Test";
            FormClosing += frmMCPFunctionTest_FormClosing;
            Load += frmMCPFunctionTest_Load;
            HelpRequested += frmMCPFunctionTest_HelpRequested;

            ((System.ComponentModel.ISupportInitialize)sfDataGrid1).EndInit();
            ((System.ComponentModel.ISupportInitialize)sfDataGrid2).EndInit();

            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Syncfusion.Windows.Forms.SfToolTip sfToolTip1;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGrid1;
        private Syncfusion.WinForms.Controls.SfButton btnTest;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblInput;
        private Syncfusion.Windows.Forms.Tools.AutoLabel lblResult;
        private Syncfusion.WinForms.DataGrid.SfDataGrid sfDataGrid2;
    }
}
