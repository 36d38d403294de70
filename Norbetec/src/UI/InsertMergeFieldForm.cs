using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;

namespace Norbetec.UI
{
    /// <summary>
    /// The merge-field picker of the template editor: lists the tables and their fields and inserts
    /// the chosen field at the editor's cursor as { MERGEFIELD "Field" }.
    /// </summary>
    public partial class InsertMergeFieldForm : XtraForm
    {
        private Document document;

        public InsertMergeFieldForm()
        {
            InitializeComponent();
        }

        public Dictionary<string, List<string>> TablesAndFields { get; set; }

        /// <summary>
        /// The document the fields are inserted into.
        /// </summary>
        public void SetModifier(Document document)
        {
            this.document = document;
        }

        private void InsertMergeFieldForm_Load(object sender, EventArgs e)
        {
            foreach (string table in TablesAndFields.Keys)
            {
                cbTable.Items.Add(table);
            }
            if (cbTable.Items.Count > 0)
            {
                cbTable.SelectedIndex = 0;
            }
        }

        private void cbTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbFields.Items.Clear();
            lbFields.Items.AddRange(TablesAndFields[(string)cbTable.SelectedItem].ToArray());
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            if (lbFields.SelectedItem != null)
            {
                document.InsertText(document.CaretPosition, "{ MERGEFIELD \"" + lbFields.SelectedItem + "\" }");
            }
        }
    }
}
