namespace Norbetec.UI.Forms
{
    partial class ActivityForm
    {
        private DevExpress.XtraEditors.ComboBoxEdit cbDay;
        private DevExpress.XtraEditors.ComboBoxEdit cbActivityType;
        private DevExpress.XtraEditors.ComboBoxEdit cbPriority;
        private DevExpress.XtraEditors.ComboBoxEdit cbScheduleWith;
        private DevExpress.XtraEditors.TextEdit teRegarding;
        private DevExpress.XtraEditors.SimpleButton okBtn;
        private DevExpress.XtraEditors.SimpleButton cancelBtn;

        private void InitializeComponent()
        {
            this.cbDay = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbActivityType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbPriority = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbScheduleWith = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teRegarding = new DevExpress.XtraEditors.TextEdit();
            this.okBtn = new DevExpress.XtraEditors.SimpleButton();
            this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // One row per value: a label and its editor.
            string[] labels = { "Day:", "Activity type:", "Priority:", "Schedule with:", "Regarding:" };
            System.Windows.Forms.Control[] editors = { this.cbDay, this.cbActivityType, this.cbPriority, this.cbScheduleWith, this.teRegarding };
            for (int i = 0; i < editors.Length; i++)
            {
                this.Controls.Add(new DevExpress.XtraEditors.LabelControl { Location = new System.Drawing.Point(12, 15 + i * 28), Text = labels[i] });
                editors[i].Location = new System.Drawing.Point(110, 12 + i * 28);
                editors[i].Size = new System.Drawing.Size(220, 20);
                this.Controls.Add(editors[i]);
            }
            this.cbDay.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbActivityType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPriority.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbScheduleWith.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.okBtn.Location = new System.Drawing.Point(174, 156);
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.OkBtn_Click);
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(255, 156);
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.Text = "Cancel";
            this.ClientSize = new System.Drawing.Size(344, 192);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivityForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activity";
            this.Load += new System.EventHandler(this.ActivityForm_Load);
            this.ResumeLayout(false);
        }
    }
}
