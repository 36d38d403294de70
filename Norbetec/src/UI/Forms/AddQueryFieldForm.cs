/*
 * Dialog for building one query condition: the user picks a table, then a field of that table,
 * then an operator allowed for the field's type, then a value. Choosing a table loads its fields
 * sorted by display name, choosing a field rebuilds the operator and value lists, and choosing an
 * operator rebuilds the value list again. The four-argument constructor sets the populate flag so
 * that Load reselects a saved field, operator and value once the table has loaded its fields. The
 * caller sets SelectedTableIndex before showing the form and reads the choices from the combo
 * boxes after Apply returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Norbetec.Common;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Norbetec.UI.Forms
{
    public partial class AddQueryFieldForm : RibbonForm
    {
        /// <summary>
        /// True only when the four-argument constructor supplied a saved field, operator and value
        /// for Load to restore.
        /// </summary>
        bool populate;
        string tableName = "";
        readonly string m_selectedFieldDbName; // if the row is new, this will be null, otherwise it shows the name which will be displayed in the combo
        readonly QueryOperator m_selectedOperator; // if the row is new, this will be null
        readonly string m_selectedValue; // if the row is new, this will be null
        /// <summary>
        /// Decides whether the table passed in gets its own third entry in the table combo.
        /// </summary>
        bool isCustomTable;
        bool neverShown = true;

        /// <summary>
        /// Applied to the table combo in Load; 0 is Account, 1 is Contact and 2 the custom table,
        /// which exists only when isCustomTable is true.
        /// </summary>
        public int SelectedTableIndex { get; set; }

        /// <summary>
        /// Compares lower-cased names, so "CONTACT" also counts as built-in, and an empty name
        /// counts as built-in too; only a name other than the four listed gives a custom table.
        /// </summary>
        private void CheckCustomTable()
        {
            if (tableName == "")
            {
                isCustomTable = false;
            }
            else if (tableName.ToLower() == "account" || tableName.ToLower() == "contact" || tableName.ToLower() == "custom object 1" || tableName.ToLower() == "custom object 2")
            {
                isCustomTable = false;
            }
            else
            {
                isCustomTable = true;
            }
        }

        /// <summary>
        /// Used for a new row: populate stays false, so Load fills only the tables and the chosen
        /// table's fields.
        /// </summary>
        public AddQueryFieldForm(string tableName)
        {
            InitializeComponent();

            this.populate = false;
            this.tableName = tableName;
            CheckCustomTable();
        }

        public AddQueryFieldForm(string tableName, string selectedFieldDbName, QueryOperator selectedOperator, string selectedValue)
        {
            InitializeComponent();

            this.populate = true;
            this.tableName = tableName;
            this.m_selectedFieldDbName = selectedFieldDbName;
            this.m_selectedOperator = selectedOperator;
            this.m_selectedValue = selectedValue;
            CheckCustomTable();
        }

        /// <summary>
        /// Order matters: the table items must exist before the index is set, and setting the index
        /// fires CbTable_SelectedIndexChanged, which loads the fields that PopulateFields then
        /// searches.
        /// </summary>
        private void AddQueryFieldForm_Load(object sender, EventArgs e)
        {
            PopulateTables();

            cbTable.SelectedIndex = SelectedTableIndex;

            if (populate)
            {
                PopulateFields();
            }
        }

        private void PopulateTables()
        {
            cbTable.Properties.Items.Add("Account");
            cbTable.Properties.Items.Add("Contact");

            if (isCustomTable)
            {
                cbTable.Properties.Items.Add(tableName);
            }

            // Shows the saved field name as text before any fields are loaded; for a new row it is
            // null.
            cbFieldName.Text = m_selectedFieldDbName;
        }

        private void PopulateFields()
        {
            int index = -1;

            // If no item matches, the loop ends on the last index, so that is set back to -1 and no
            // field is selected. With an empty list the index stays -1.
            foreach (object item in cbFieldName.Properties.Items)
            {
                index++;
                if (item.ToString() == m_selectedFieldDbName)
                    break;
            }
            if (index >= 0 && cbFieldName.Properties.Items[index].ToString() != m_selectedFieldDbName)
                index = -1;

            // Setting the index can fire CbFieldName_SelectedIndexChanged, which also rebuilds
            // operators and values; the calls below then apply the saved operator and value on top
            // of freshly built lists.
            cbFieldName.SelectedIndex = index;
            PopulateOperator();
            cbOperator.EditValue = m_selectedOperator;
            PopulateValues();
            // Set last because PopulateValues, and any operator change that triggers it, clears
            // cbValue.Text.
            cbValue.Text = m_selectedValue;
        }

        /// <summary>
        /// Items of cbFieldName are GenericField objects added by GetFields, so the cast holds.
        /// Selecting the first operator fires CbOperator_SelectedIndexChanged, which refills the
        /// value list.
        /// </summary>
        private void PopulateOperator()
        {
            cbOperator.Properties.Items.Clear();
            cbOperator.Text = "";

            if (cbFieldName.SelectedItem == null)
                return;

            GenericField field = (GenericField)cbFieldName.SelectedItem;
            List<QueryOperator> queryOperators = _popOperatorData(field.FieldType);

            if (queryOperators != null && queryOperators.Count > 0)
            {
                cbOperator.Properties.Items.AddRange(queryOperators.ToArray());
                cbOperator.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Maps a field type to its operator set; a type not named here returns null, which leaves
        /// the operator combo empty so Apply rejects the row.
        /// </summary>
        private List<QueryOperator> _popOperatorData(GenericFieldType fieldType)
        {
            List<QueryOperator> queryOperators = null;

            if (fieldType == GenericFieldType.Date || fieldType == GenericFieldType.Time || fieldType == GenericFieldType.DateTime || fieldType == GenericFieldType.AnnualEvent)
            {
                queryOperators = QueryOperator.GetDateOperators();
            }
            else if (fieldType == GenericFieldType.Number || fieldType == GenericFieldType.Currency || fieldType == GenericFieldType.Decimal)
            {
                queryOperators = QueryOperator.GetNumericOperators();
            }
            else if (fieldType == GenericFieldType.InitialCaps)
            {
                queryOperators = QueryOperator.GetStatusOperators();
            }
            else if (fieldType == GenericFieldType.Uppercase || fieldType == GenericFieldType.Lowercase)
            {
                queryOperators = QueryOperator.GetCharOperators();
            }
            else if (fieldType == GenericFieldType.Character || fieldType == GenericFieldType.Url || fieldType == GenericFieldType.Email || fieldType == GenericFieldType.Memo || fieldType == GenericFieldType.Phone)
            {
                queryOperators = QueryOperator.GetCharOperators();
            }
            else if (fieldType == GenericFieldType.YesNo)
            {
                queryOperators = QueryOperator.GetYesNoOperators();
            }
            return queryOperators;
        }

        /// <summary>
        /// The field source follows the table combo order: Account, Contact, then the custom table
        /// name at index 2.
        /// </summary>
        private void GetFields()
        {
            List<GenericField> fieldList;

            cbFieldName.Properties.Items.Clear();
            cbFieldName.SelectedItem = null;

            if (cbTable.SelectedIndex == 0)
            {
                fieldList = ActManager.Instance.GetAllFields("Account");
            }
            else if (cbTable.SelectedIndex == 1)
            {
                fieldList = ActManager.Instance.GetAllFields("Contact");
            }
            else if (cbTable.SelectedIndex == 2)
            {
                fieldList = ActManager.Instance.GetAllFields(tableName);
            }
            else
            {
                fieldList = null;
            }

            var sortedFieldList = new List<GenericField>(fieldList);
            // Sorted on a copy by display name using the culture-aware string comparison, so for
            // example "City" is listed before "Company".
            sortedFieldList.Sort((first, second) => first.FieldDisplayName.CompareTo(second.FieldDisplayName));

            foreach (GenericField fld in sortedFieldList)
            {
                cbFieldName.Properties.Items.Add(fld);
            }
        }

        /// <summary>
        /// Only the field and operator must be non-empty; an empty value is accepted. Setting
        /// DialogResult to OK closes the form when it is shown as a dialog.
        /// </summary>
        private void ApplyQueryDetailsBtn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cbFieldName.Text))
            {
                XtraMessageBox.Show("Please verify the entered query values are valid", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (string.IsNullOrEmpty(cbOperator.Text))
            {
                XtraMessageBox.Show("Please verify the entered query values are valid", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closing a form shown with ShowDialog leaves its DialogResult as Cancel, so the caller
        /// can tell the row was not applied.
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// CloseWaitForm sits after the try/catch, so the wait form is closed both on success and
        /// after an error has been shown in the message box.
        /// </summary>
        private void CbFieldName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                WaitFormHelper.ShowWaitForm(this);
                PopulateOperator();
                PopulateValues();
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, ProgramHelper.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            WaitFormHelper.CloseWaitForm();
        }

        private void CbOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateValues();
        }

        /// <summary>
        /// Clears the text and items first, so values left from an earlier field or operator never
        /// remain. Yes/No fields allow only the two listed values, date fields offer relative dates
        /// while still accepting typed text, and other fields offer their picklist entries when the
        /// field has a picklist id. An InitialCaps field whose alias is not "status" gets no items
        /// and keeps the text style left by the previous field.
        /// </summary>
        private void PopulateValues()
        {
            cbValue.Text = "";
            cbValue.Properties.Items.Clear();
            cbValue.Properties.SelectAllItemVisible = false;

            GenericField field = (GenericField)cbFieldName.SelectedItem;

            if (field == null)
                return;

            if (field.FieldType == GenericFieldType.YesNo)
            {
                cbValue.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                cbValue.Properties.Items.Add("True");
                cbValue.Properties.Items.Add("False");
            }
            else if (field.FieldType == GenericFieldType.AnnualEvent || field.FieldType == GenericFieldType.Date || field.FieldType == GenericFieldType.DateTime)
            {
                cbValue.Properties.TextEditStyle = TextEditStyles.Standard;
                cbValue.Properties.Items.Add(QuerySpecialValues.Today);
                cbValue.Properties.Items.Add(QuerySpecialValues.Tomorrow);
                cbValue.Properties.Items.Add(QuerySpecialValues.Yesterday);
            }
            else if (field.FieldType == GenericFieldType.InitialCaps)
            {
                // Lower-cased so "Status" matches; a null alias stays null and adds nothing.
                string alias = field.FieldAlias != null ? field.FieldAlias.ToLower() : null;

                if (alias == "status")
                {
                    cbValue.Properties.TextEditStyle = TextEditStyles.Standard;
                    cbValue.Properties.Items.Add(QuerySpecialStatus.OfferHasBeenViewed);
                    cbValue.Properties.Items.Add(QuerySpecialStatus.DocumentUpdatedWhileSigning);
                    cbValue.Properties.Items.Add(QuerySpecialStatus.IsReadyForSigning);
                    cbValue.Properties.Items.Add(QuerySpecialStatus.HasBeenExecuted);
                }
            }
            else
            {
                cbValue.Properties.TextEditStyle = TextEditStyles.Standard;

                if (field.PicklistId != Guid.Empty)
                {
                    List<string> pickListValues = ActManager.Instance.GetFieldPicklistValues(field);

                    if (pickListValues != null)
                    {
                        foreach (string value in pickListValues)
                        {
                            cbValue.Properties.Items.Add(value);
                        }
                    }
                }
            }

            // Shows up to 20 rows before the dropdown list scrolls.
            cbValue.Properties.DropDownRows = 20;
        }

        /// <summary>
        /// Removing before adding keeps exactly one subscription although the popup opens many
        /// times; removing a handler that is not attached does nothing.
        /// </summary>
        private void CbValue_Popup(object sender, EventArgs e)
        {
            cbValue.InternalListBox.ItemCheck -= CbValue_CheckedListBoxControl1_ItemCheck;
            cbValue.InternalListBox.ItemCheck += CbValue_CheckedListBoxControl1_ItemCheck;
        }

        private void CbTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetFields();
        }

        /// <summary>
        /// Makes the checked list act as a single choice: when an item becomes checked, every other
        /// checked item is unchecked. For example, with items 0 and 2 checked, checking item 1
        /// unchecks 0 and 2.
        /// </summary>
        private void CbValue_CheckedListBoxControl1_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            DevExpress.XtraEditors.CheckedListBoxControl _sender = sender as DevExpress.XtraEditors.CheckedListBoxControl;

            if (CheckState.Checked == e.State)
            {
                // The items are gathered first because unchecking them changes CheckedIndices
                // while it is being enumerated.
                var items = new List<CheckedListBoxItem>();
                foreach (int item in _sender.CheckedIndices)
                    if (item != e.Index)
                        items.Add(_sender.Items[item]);

                foreach (var item in items)
                    item.CheckState = CheckState.Unchecked;
            }
        }
    }
}
