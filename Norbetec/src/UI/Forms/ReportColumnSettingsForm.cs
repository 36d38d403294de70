using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace Norbetec.UI.Forms
{
    /// <summary>
    /// The columns of a notice's report: contact fields and the fields of the notice's own record,
    /// each written as "Contact:Name", "Opportunity:Name" or "CustomTable:Name", the form the
    /// service reads.
    /// </summary>
    public partial class ReportColumnSettingsForm : RibbonForm
    {
        List<string> fieldsList = new List<string>();

        public string RecordType { get; set; }
        public string CustomTableName { get; set; }
        public List<string> ContactFields { get; set; }
        public List<string> CustomFields { get; set; }

        public ReportColumnSettingsForm()
        {
            InitializeComponent();
        }

        public void SetFieldsList(List<string> columns)
        {
            fieldsList = columns;
        }

        public List<string> GetFieldsList()
        {
            return fieldsList;
        }

        private void ReportColumnSettingsForm_Load(object sender, EventArgs e)
        {
            string prefix = RecordType?.ToLower() == "opportunity" ? "Opportunity:" : "CustomTable:";
            foreach (string column in ContactFields.Select(f => "Contact:" + f).Concat(CustomFields.Select(f => prefix + f)))
            {
                clbColumns.Items.Add(column, fieldsList.Contains(column));
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            fieldsList = clbColumns.CheckedItems.Cast<string>().ToList();
            DialogResult = DialogResult.OK;
        }
    }
}
