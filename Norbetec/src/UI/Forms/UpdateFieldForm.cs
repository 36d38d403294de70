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
            string recordType = IsLoading ? recordTypeComboBox.Text : "Contact";
            string fieldName = fieldNameComboBox.Text;
            // The record type names are the ones ActManager reads.
            recordTypeComboBox.Properties.Items.Add("Contact");
            if (LinkedToOpp)
                recordTypeComboBox.Properties.Items.Add("Opportunity");
            if (LinkedToCustomTable)
                recordTypeComboBox.Properties.Items.Add("CustomEntity");
            recordTypeComboBox.Text = recordType;
            fieldNameComboBox.Text = fieldName;
            IsLoading = false;
        }

        private void RecordTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string table = recordTypeComboBox.Text == "Contact" ? Db.Helpers.TableName.CONTACT : recordTypeComboBox.Text == "Opportunity" ? Db.Helpers.TableName.OPPORTUNITY : TableName;
            fieldNameComboBox.Properties.Items.Clear();
            fieldNameComboBox.Text = "";
            if (Processor.DatabaseFields.TryGetValue(table ?? "", out List<GenericField> fields))
                fieldNameComboBox.Properties.Items.AddRange(fields.ConvertAll(f => f.FieldDisplayName));
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(recordTypeComboBox.Text) || string.IsNullOrEmpty(fieldNameComboBox.Text))
            {
                MessageBox.Show("Please choose the record and the field.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DialogResult = DialogResult.Yes;
        }
    }
}
