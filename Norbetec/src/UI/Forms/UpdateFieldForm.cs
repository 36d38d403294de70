using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Norbetec.Db;
using Norbetec.Db.Entities;
using DevExpress.XtraBars.Ribbon;

namespace Norbetec.UI.Forms
{
    /// <summary>
    /// One field update of a notice: the record (contact, the opportunity or the custom table's
    /// record), its field and the value the field is set to. Confirms with Yes.
    /// </summary>
    public partial class UpdateFieldForm : RibbonForm
    {
        public ActManager Processor { get; set; }
        public string TableName { get; set; }
        public bool LinkedToCustomTable { get; set; }
        public bool LinkedToOpp { get; set; }

        /// <summary>
        /// Set while the caller fills the boxes with an update to edit: the load keeps them.
        /// </summary>
        public bool IsLoading { get; set; }

        public UpdateFieldForm()
        {
            InitializeComponent();
        }

        private void UpdateFieldForm_Load(object sender, EventArgs e)
        {
            string recordType = IsLoading ? recordTypeTextBox.Text : "Contact";
            string fieldName = fieldNameTextBox.Text;
            // The record type names are the ones ActManager reads.
            recordTypeTextBox.Properties.Items.Add("Contact");
            if (LinkedToOpp)
                recordTypeTextBox.Properties.Items.Add("Opportunity");
            if (LinkedToCustomTable)
                recordTypeTextBox.Properties.Items.Add("CustomEntity");
            recordTypeTextBox.Text = recordType;
            fieldNameTextBox.Text = fieldName;
            IsLoading = false;
        }

        private void RecordTypeTextBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string table = recordTypeTextBox.Text == "Contact" ? Db.Helpers.TableName.CONTACT : recordTypeTextBox.Text == "Opportunity" ? Db.Helpers.TableName.OPPORTUNITY : TableName;
            fieldNameTextBox.Properties.Items.Clear();
            fieldNameTextBox.Text = "";
            if (Processor.DatabaseFields.TryGetValue(table ?? "", out List<GenericField> fields))
                fieldNameTextBox.Properties.Items.AddRange(fields.ConvertAll(f => f.FieldDisplayName));
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(recordTypeTextBox.Text) || string.IsNullOrEmpty(fieldNameTextBox.Text))
            {
                MessageBox.Show("Please choose the record and the field.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DialogResult = DialogResult.Yes;
        }
    }
}
