/*
 * Lets the user build and edit a list of query criteria for a notice inside a wizard form, and
 * pick a Crystal Reports file. The add and edit buttons open AddQueryFieldForm, copy its choices
 * into a CriteriaObject in the shared _Criteria list, and then call PopulateCriteriaGrid. That
 * method rebuilds the grid's columns and editors and rebinds the list. The object-type combo
 * decides whether field names are loaded for "Document" or for the chosen class, and it turns the
 * class and export controls on or off. Changing the object type while criteria exist shows a
 * warning once, guarded by _ValidationFailed, unless _DontSave is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Localization;

namespace Norbetec.UI.Forms
{
    public partial class ConfigureNoticeWizardForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void xtraTabPage1_NextPage(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens a file picker that starts in InitialDirectory; if the user cancels, the report
        /// file name box is left unchanged.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.InitialDirectory = this.InitialDirectory;
                // The filter string has the form "label|pattern", so only .rpt files are listed.
                ofd.Filter = "Crystal Reports (*.rpt)|*.rpt";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    tbCrystalReportFileName.Text = ofd.FileName;
                }
            }
        }

        private void cbDontSendEmail_CheckedChanged(object sender, EventArgs e)
        {
            // The address editor is enabled only while e-mail is to be sent.
            fteEmailAddresses.Enabled = !chkDontSendEmail.Checked;
        }

        private void cbEnableEtf_CheckedChanged(object sender, EventArgs e)
        {
            // The program name choice is enabled only while an export is to be generated.
            cbExportToProgramName.Enabled = !cbDontGenerateExport.Checked;
        }

        /// <summary>
        /// Maps the object-type index to a RecordType: 0 gives none, 1 gives Property, 2 gives
        /// Class, and any other index leaves none.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            RecordType rt = RecordType.none;
            if (cbObjectType.SelectedIndex == 0)
            {
                rt = RecordType.none;
            }
            else if (cbObjectType.SelectedIndex == 1)
            {
                rt = RecordType.Property;
            }
            else if (cbObjectType.SelectedIndex == 2)
            {
                rt = RecordType.Class;
            }

            object oOject;
            // For index 2 the dialog is given the chosen class name; otherwise it gets the
            // object-type text itself, such as "Document".
            if (cbObjectType.SelectedIndex == 2)
                oOject = cbClassName.SelectedItem;
            else
                oOject = cbObjectType.SelectedItem;

            // The string cast yields null for a null item and throws if the selected item is not a
            // string.
            AddQueryFieldForm OfrmAddQueryField = new AddQueryFieldForm((string)oOject);

            try
            {
                // The dialog's object type is set to match this form's, so it offers the same
                // choices.
                OfrmAddQueryField.cbObjectType.SelectedIndex = cbObjectType.SelectedIndex;

                if (OfrmAddQueryField.ShowDialog() == DialogResult.OK)
                {
                    // Operator is cast from the dialog combo's index, so that combo's order must
                    // match the QueryOperator values. Brackets are not set here, and Description
                    // starts as "GUI Input", the first option in the description editor.
                    CriteriaObject oCriteria = new CriteriaObject()
                    {
                        FieldName = (string)OfrmAddQueryField.cbFieldName.SelectedItem,
                        Operator = (QueryOperator)OfrmAddQueryField.cbOperator.SelectedIndex,
                        Value = (string)OfrmAddQueryField.cbValue.SelectedItem,
                        Description = "GUI Input",
                        RecordType = rt
                    };
                    // The new criterion goes at the end of the list; the grid is then fully
                    // rebuilt to show it.
                    _Criteria.Add(oCriteria);

                    PopulateCriteriaGrid();
                }
            }
            finally
            {
                // Runs whether the dialog returns OK, is cancelled or throws, so the dialog is
                // always disposed.
                if (OfrmAddQueryField != null)
                {
                    OfrmAddQueryField.Dispose();
                }
            }
        }


        /// <summary>
        /// BeginInit/EndInit wrap the rebuild so the grid updates once. The columns are recreated,
        /// and the editors attached again, on every call.
        /// </summary>
        private void PopulateCriteriaGrid()
        {
            this.dgCriteria.BeginInit();
            try
            {
                CreateGridColumns();
                SetupRepositoryControlTemplates();

                // Clearing DataSource first makes the grid reload the list, even though the same
                // instance is assigned again.
                dgCriteria.DataSource = null;
                dgCriteria.DataSource = _Criteria;
            }
            finally { dgCriteria.EndInit(); }
        }

        /// <summary>
        /// Column order is fixed here and relied on by index: 0 is the opening bracket, 4 the
        /// closing bracket and 5 the description. Reordering these adds breaks
        /// SetupRepositoryControlTemplates.
        /// </summary>
        private void CreateGridColumns()
        {
            gvCriteria.Columns.Clear();
            gvCriteria.OptionsView.ShowGroupPanel = false;

            //Opening brackets
            GridColumn OB = new GridColumn();
            // FieldName binds the column to the CriteriaObject property of that name.
            OB.FieldName = "OpenBracket";
            OB.Name = "OpenBracket";
            OB.Caption = "(";
            OB.Visible = true;
            gvCriteria.Columns.Add(OB);

            //Property Select
            GridColumn PS = new GridColumn();
            PS.FieldName = "FieldName";
            PS.Name = "FieldName";
            PS.Caption = "FIELD NAME";
            PS.Visible = true;
            gvCriteria.Columns.Add(PS);

            GridColumn Op = new GridColumn();
            Op.FieldName = "Operator";
            Op.Name = "Operator";
            Op.Caption = "OPERATOR";
            Op.Visible = true;
            gvCriteria.Columns.Add(Op);

            //Property Value
            GridColumn PV = new GridColumn();
            PV.FieldName = "Value";
            PV.Name = "Value";
            PV.Caption = "Value";
            PV.Visible = true;
            gvCriteria.Columns.Add(PV);

            //Closing brackets
            GridColumn CB = new GridColumn();
            CB.FieldName = "CloseBracket";
            CB.Name = "CloseBracket";
            CB.Caption = ")";
            CB.Visible = true;
            gvCriteria.Columns.Add(CB);

            GridColumn DS = new GridColumn();
            DS.FieldName = "Description";
            DS.Name = "Description";
            DS.Caption = "DESCRIPTION";
            DS.Visible = true;
            gvCriteria.Columns.Add(DS);
        }

        private void SetupRepositoryControlTemplates()
        {
            // HideTextEditor makes the bracket cell a pick list of 0 to 5 "(" characters rather
            // than free text.
            RepositoryItemComboBox Tpl1 = new RepositoryItemComboBox();
            Tpl1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            Tpl1.Items.AddRange(new string[] { "", "(", "((", "(((", "((((", "(((((" });
            dgCriteria.RepositoryItems.Add(Tpl1);
            gvCriteria.Columns[0].ColumnEdit = Tpl1;
            gvCriteria.Columns[0].Width = 50;

            RepositoryItemComboBox Tpl2 = new RepositoryItemComboBox();
            Tpl2.Items.AddRange(new string[] { "", ")", "))", ")))", "))))", ")))))" });
            Tpl2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            dgCriteria.RepositoryItems.Add(Tpl2);
            gvCriteria.Columns[4].ColumnEdit = Tpl2;
            gvCriteria.Columns[4].Width = 50;

            RepositoryItemComboBox Tpl3 = new RepositoryItemComboBox();
            Tpl3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // The description can only be one of these two values.
            Tpl3.Items.AddRange(new string[] { "GUI Input", "Red Button" });
            dgCriteria.RepositoryItems.Add(Tpl3);
            gvCriteria.Columns[5].ColumnEdit = Tpl3;
            gvCriteria.Columns[5].Width = 60;

            // Columns 1 to 3 (field, operator, value) become read-only in the grid, so they change
            // only through the edit dialog.
            for (int i = 0; i < gvCriteria.Columns.Count; i++)
            {
                if (i == 0 || i == 4 || i == 5)
                    continue;

                gvCriteria.Columns[i].OptionsColumn.AllowEdit = false;
            }
        }

        /// <summary>
        /// Uses the same object-type mapping as btnAdd_Click. It preloads the dialog with the
        /// focused criterion and, on OK, updates that object in place, keeping its brackets and
        /// description.
        /// </summary>
        private void btnEditCriteria_Click(object sender, EventArgs e)
        {
            string sClassName = "";
            RecordType rt = RecordType.none;
            if (cbObjectType.SelectedIndex == 0)
                rt = RecordType.none;
            else if (cbObjectType.SelectedIndex == 1)
                rt = RecordType.Property;
            else if (cbObjectType.SelectedIndex == 2)
                rt = RecordType.Class;

            if (cbObjectType.SelectedIndex == 2)
                sClassName = (string)cbClassName.SelectedItem;
            else
                sClassName = (string)cbObjectType.SelectedItem;

            int iSelectedRowHandle = gvCriteria.FocusedRowHandle;
            // GetFocusedRow is null when no row is focused, for example when the grid is empty,
            // and nothing is edited.
            if (gvCriteria.GetFocusedRow() == null)
                return;

            // The focused row handle is turned into its list index, so a sorted or filtered grid
            // still edits the criterion shown.
            CriteriaObject oCriteria = _Criteria[gvCriteria.GetDataSourceRowIndex(iSelectedRowHandle)];

            using AddQueryFieldForm OfrmAddQueryField = new AddQueryFieldForm(
                sClassName, oCriteria.FieldName,
                oCriteria.Operator, oCriteria.Value);
            OfrmAddQueryField.cbObjectType.SelectedIndex = cbObjectType.SelectedIndex;

            // On cancel the criterion and the grid stay as they were.
            if (OfrmAddQueryField.ShowDialog() == DialogResult.OK)
            {
                oCriteria.FieldName = (string)OfrmAddQueryField.cbFieldName.SelectedItem;
                oCriteria.Operator = (QueryOperator)OfrmAddQueryField.cbOperator.SelectedIndex;
                oCriteria.Value = (string)OfrmAddQueryField.cbValue.SelectedItem;
                oCriteria.RecordType = rt;

                PopulateCriteriaGrid();
            }
        }

        private void cbObjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Document" has no class, so the class group and export options are disabled, class
            // names are cleared and fields are loaded for "Document"; any other type loads fields
            // for the chosen class.
            if (cbObjectType.SelectedItem.ToString() == "Document")
            {
                grpClassName.Enabled = false;
                cbExportToProgramName.Enabled = false;
                cbDontGenerateExport.Enabled = false;
                ClearClassNames();
                PopulateFieldNames((string)cbObjectType.SelectedItem);
            }
            else
            {
                grpClassName.Enabled = true;
                cbExportToProgramName.Enabled = true;
                cbDontGenerateExport.Enabled = true;
                PopulateFieldNames((string)cbClassName.SelectedItem);
            }

            // Runs after the field list has been reloaded, in both branches.
            CheckExistingCriteria();
        }

        /// <summary>
        /// A null list counts as having no criteria. The warning shows only when criteria exist and
        /// _ValidationFailed is false.
        /// </summary>
        private void CheckExistingCriteria()
        {
            if (_DontSave)
                return;

            bool bHasCriteria = false;
            List<CriteriaObject> lCriteria = _Criteria;
            if (lCriteria != null)
                bHasCriteria = lCriteria.Count > 0;

            if (bHasCriteria && !_ValidationFailed)
            {
                // The flag is set before the message box, so later type changes do not warn again
                // while it stays true.
                _ValidationFailed = true;
                MessageBox.Show(Strings.CriteriaChangedMessage, Strings.WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
