namespace Norbetec.UI.Forms
{
    partial class ReportColumnSettingsForm
    {
        private System.Windows.Forms.CheckedListBox clbColumns;
        private DevExpress.XtraEditors.SimpleButton okBtn;
        private DevExpress.XtraEditors.SimpleButton cancelBtn;

        private void InitializeComponent()
        {
            this.clbColumns = new System.Windows.Forms.CheckedListBox();
            this.okBtn = new DevExpress.XtraEditors.SimpleButton();
            this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.clbColumns.CheckOnClick = true;
            this.clbColumns.Location = new System.Drawing.Point(12, 12);
            this.clbColumns.Size = new System.Drawing.Size(320, 260);
            this.okBtn.Location = new System.Drawing.Point(176, 282);
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.OkBtn_Click);
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(257, 282);
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.Text = "Cancel";
            this.ClientSize = new System.Drawing.Size(344, 316);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.clbColumns, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportColumnSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report columns";
            this.Load += new System.EventHandler(this.ReportColumnSettingsForm_Load);
            this.ResumeLayout(false);
        }
    }
}
