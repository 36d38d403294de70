namespace Norbetec.UI.Forms
{
    partial class UpdateFieldForm
    {
        protected internal DevExpress.XtraEditors.ComboBoxEdit recordTypeComboBox;
        protected internal DevExpress.XtraEditors.ComboBoxEdit fieldNameComboBox;
        protected internal DevExpress.XtraEditors.TextEdit valueTextBox;
        private DevExpress.XtraEditors.SimpleButton okBtn;
        private DevExpress.XtraEditors.SimpleButton cancelBtn;

        private void InitializeComponent()
        {
            this.recordTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.fieldNameComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.valueTextBox = new DevExpress.XtraEditors.TextEdit();
            this.okBtn = new DevExpress.XtraEditors.SimpleButton();
            this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // One row per value: a label and its editor.
            string[] labels = { "Record:", "Field:", "Value:" };
            System.Windows.Forms.Control[] editors = { this.recordTypeComboBox, this.fieldNameComboBox, this.valueTextBox };
            for (int i = 0; i < editors.Length; i++)
            {
                this.Controls.Add(new DevExpress.XtraEditors.LabelControl { Location = new System.Drawing.Point(12, 15 + i * 28), Text = labels[i] });
                editors[i].Location = new System.Drawing.Point(80, 12 + i * 28);
                editors[i].Size = new System.Drawing.Size(250, 20);
                this.Controls.Add(editors[i]);
            }
            this.recordTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.RecordTypeComboBox_SelectedIndexChanged);
            this.okBtn.Location = new System.Drawing.Point(174, 100);
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.OkBtn_Click);
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(255, 100);
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.Text = "Cancel";
            this.ClientSize = new System.Drawing.Size(344, 136);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateFieldForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Field update";
            this.Load += new System.EventHandler(this.UpdateFieldForm_Load);
            this.ResumeLayout(false);
        }
    }
}
