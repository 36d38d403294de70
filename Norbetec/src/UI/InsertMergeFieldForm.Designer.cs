namespace Norbetec.UI
{
    partial class InsertMergeFieldForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblTable;
        private System.Windows.Forms.ComboBox cbTable;
        private System.Windows.Forms.ListBox lbFields;
        private DevExpress.XtraEditors.SimpleButton btnInsert;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTable = new DevExpress.XtraEditors.LabelControl();
            this.cbTable = new System.Windows.Forms.ComboBox();
            this.lbFields = new System.Windows.Forms.ListBox();
            this.btnInsert = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblTable
            // 
            this.lblTable.Location = new System.Drawing.Point(12, 15);
            this.lblTable.Name = "lblTable";
            this.lblTable.Text = "Table";
            // 
            // cbTable
            // 
            this.cbTable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTable.Location = new System.Drawing.Point(60, 12);
            this.cbTable.Name = "cbTable";
            this.cbTable.Size = new System.Drawing.Size(178, 21);
            this.cbTable.TabIndex = 0;
            this.cbTable.SelectedIndexChanged += new System.EventHandler(this.cbTable_SelectedIndexChanged);
            // 
            // lbFields
            // 
            this.lbFields.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbFields.IntegralHeight = false;
            this.lbFields.Location = new System.Drawing.Point(12, 42);
            this.lbFields.Name = "lbFields";
            this.lbFields.Size = new System.Drawing.Size(226, 300);
            this.lbFields.TabIndex = 1;
            this.lbFields.DoubleClick += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnInsert.Location = new System.Drawing.Point(148, 351);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(90, 25);
            this.btnInsert.TabIndex = 2;
            this.btnInsert.Text = "Insert";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // InsertMergeFieldForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 388);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.lbFields);
            this.Controls.Add(this.cbTable);
            this.Controls.Add(this.lblTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "InsertMergeFieldForm";
            this.ShowInTaskbar = false;
            this.Text = "Merge Fields";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.InsertMergeFieldForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
