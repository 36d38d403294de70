namespace Norbetec.UI.Forms
{
    partial class DayForm
    {
        private System.Windows.Forms.NumericUpDown nudDay;
        private DevExpress.XtraEditors.ComboBoxEdit cbBeforeOrAfter;
        private DevExpress.XtraEditors.LabelControl lblDay;
        private DevExpress.XtraEditors.SimpleButton okBtn;
        private DevExpress.XtraEditors.SimpleButton cancelBtn;

        private void InitializeComponent()
        {
            this.lblDay = new DevExpress.XtraEditors.LabelControl();
            this.nudDay = new System.Windows.Forms.NumericUpDown();
            this.cbBeforeOrAfter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.okBtn = new DevExpress.XtraEditors.SimpleButton();
            this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblDay.Location = new System.Drawing.Point(12, 15);
            this.lblDay.Text = "Days:";
            this.nudDay.Location = new System.Drawing.Point(60, 12);
            this.nudDay.Maximum = 3650;
            this.nudDay.Size = new System.Drawing.Size(70, 20);
            this.cbBeforeOrAfter.Location = new System.Drawing.Point(140, 12);
            this.cbBeforeOrAfter.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbBeforeOrAfter.Size = new System.Drawing.Size(100, 20);
            this.okBtn.Location = new System.Drawing.Point(84, 48);
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.OkBtn_Click);
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(165, 48);
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.Text = "Cancel";
            this.ClientSize = new System.Drawing.Size(254, 84);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblDay, this.nudDay, this.cbBeforeOrAfter, this.okBtn, this.cancelBtn });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Day";
            this.Load += new System.EventHandler(this.DayForm_Load);
            this.ResumeLayout(false);
        }
    }
}
