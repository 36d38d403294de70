/*
 * Fills the notice form's drop-down lists from Processor (custom table names, history types, date
 * and e-mail fields, frequencies) and keeps the filter criteria in noticeSettings.QueryList. A
 * table change runs InitializeNoticeOptions, whose table-specific loaders read tableComboBox.Text.
 * The add, edit and remove handlers change QueryList through AddQueryFieldForm or a confirmation
 * box, then call PopulateCriteriaGrid and then ConfigureGridColumns to redraw the grid. Grid rows
 * map back to QueryList through an index column stored in each row. The record type text decides
 * whether the custom-table controls are enabled.
 */
using System;
using System.Windows.Forms;
using Norbetec.UI;
using Norbetec.Config;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using Norbetec.Mail;
using Act.Shared.Collections;
using DevExpress.XtraBars.Ribbon;
using Norbetec.Db.Helpers;
using Norbetec.UI.Forms;

namespace Norbetec.UI
{
    public partial class AddNoticeForm : RibbonForm
    {
        /// <summary>
        /// Every loader below reads this property, so noticeProcessor must be set before any of
        /// them runs.
        /// </summary>
        public Norbetec.Db.ActManager Processor
        {
            get { return noticeProcessor; }
            set { noticeProcessor = value; }
        }

        private void LoadTableNames()
        {
            List<string> Tbls = null;
            Tbls = Processor.CustomTables.ConvertAll(t => t.TableName);
            // Clearing first means a repeated call replaces the table list instead of adding to
            // it.
            this.tableComboBox.Items.Clear();
            this.tableComboBox.Items.AddRange(Tbls.ToArray());
        }

        private void LoadHistoryTypes(object sender, EventArgs e)
        {
            List<string> lstHists = null;
            lstHists = Processor.GetAllHistoryTypes();
            this.historyTypeComboBox.Items.AddRange(lstHists.ToArray());
            // Requires at least one history type, because setting SelectedIndex to 0 on an empty
            // combo box throws ArgumentOutOfRangeException.
            this.historyTypeComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The loaders have no dependency on each other's results; each reads Processor and, where
        /// needed, the current table text.
        /// </summary>
        private void InitializeNoticeOptions()
        {
            LoadDateFields();
            LoadHistoryTypeItems();
            FillFrequencies();
            LoadContactEmailFields();
            LoadCustomEmailFields();
        }

        private void LoadContactEmailFields()
        {
            List<string> lstEmails = null;
            lstEmails = Processor.GetEmailFields(TableName.CONTACT);
            lstEmails.Sort();
            this.contactEmailFields.Properties.Items.AddRange(lstEmails.ToArray());
        }

        private void LoadCustomEmailFields()
        {
            List<string> lstEmails = null;
            // An unknown or empty table name gives an empty list, so Sort and AddRange still run
            // without a Processor call.
            lstEmails = HasTable(tableComboBox.Text) ? Processor.GetEmailFields(tableComboBox.Text) : new List<string>();
            lstEmails.Sort();
            this.customEmailFieldsEdit.Properties.Items.AddRange(lstEmails.ToArray());
        }

        private void FillFrequencies()
        {
            // The four localized entries are added in a fixed order, so each frequency's position
            // in the list comes from this order.
            this.frequencyComboBox.Items.Clear();
            this.frequencyComboBox.Items.Add(ResourceKeys.Lookup.Resolve(3790));
            this.frequencyComboBox.Items.Add(ResourceKeys.Lookup.Resolve(3810));
            this.frequencyComboBox.Items.Add(ResourceKeys.Lookup.Resolve(3828));
            this.frequencyComboBox.Items.Add(ResourceKeys.Lookup.Resolve(3844));
        }

        private void LoadHistoryTypeItems()
        {
            List<string> lstHists = null;
            lstHists = Processor.GetAllHistoryTypes();
            this.historyTypeComboBox.Items.AddRange(lstHists.ToArray());
            this.historyTypeComboBox.SelectedIndex = 0;
        }

        private void LoadDateFields()
        {
            List<string> lstFields = null;
            // Uses the custom table from tableComboBox. LoadActDateFields fills the same combo
            // from the record table instead.
            lstFields = HasTable(tableComboBox.Text) ? Processor.GetDateFields(tableComboBox.Text) : new List<string>();
            this.dateFieldComboBox.Items.Clear();
            this.dateFieldComboBox.Items.AddRange(lstFields.ToArray());
        }

        private void OnTableChanged(object sender, System.EventArgs e)
        {
            // Runs the whole option reload on every table change, so the date fields follow the
            // newly chosen table.
            InitializeNoticeOptions();
        }

        private void AddFilterCriteria(object sender, EventArgs e)
        {
            AddQueryFieldForm criteriaFrm;
            if (String.IsNullOrEmpty(recordTypeComboBox.Text))
            {
                MessageBox.Show(ResourceKeys.Lookup.Resolve(3858), GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (recordTypeComboBox.Text.ToLower() == ResourceKeys.Lookup.Resolve(3762) && String.IsNullOrEmpty(tableComboBox.Text))
            {
                // The custom-table record type needs a table before criteria can be chosen. It is
                // the same type that enables the custom controls in UpdateControlStates.
                MessageBox.Show(ResourceKeys.Lookup.Resolve(3930), GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error); return;
            }
            // The dialog is built for the current record table and opens with the same table
            // selection the form uses for criteria.
            criteriaFrm = new AddQueryFieldForm(GetRecordTableName());
            criteriaFrm.SelectedTableIndex = GetCriteriaTableIndex();
            // Returns unless the criteria dialog closes with OK, so a Cancel result adds
            // nothing and the settings stay unchanged.
            if (criteriaFrm.ShowDialog() != DialogResult.OK) { return; }
            try
            {
                // The new criterion takes the dialog's field text, operator EditValue and value
                // text, and is appended at the end of QueryList. An exception raised after the Add
                // shows its message, but the entry stays in the list.
                CriteriaObject criteria = new CriteriaObject();
                SetCustomFilterFieldName(criteria, criteriaFrm.cbFieldName.Text);
                SetCustomFilterComparisonOperator(criteria, criteriaFrm.cbOperator.EditValue);
                SetCustomFilterValue(criteria, criteriaFrm.cbValue.Text);
                this.noticeSettings.QueryList.Add(criteria);
                PopulateCriteriaGrid();
                ConfigureGridColumns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private List<string> GetFieldNamesForEntity()
        {
            List<string> lstFields = new List<string>();
            string entity = recordTypeComboBox.Text.ToLower();
            // The record type is lowercased before matching three localized names. Text that
            // matches none of them returns the empty list made above.
            if (entity == ResourceKeys.Lookup.Resolve(4004))
                lstFields = GetFieldNames(TableName.CONTACT);
            else if (entity == ResourceKeys.Lookup.Resolve(4022))
                lstFields = GetFieldNames(TableName.OPPORTUNITY);
            else if (entity == ResourceKeys.Lookup.Resolve(3762))
                lstFields = GetFieldNames(tableComboBox.Text);
            return lstFields;
        }

        private void EditFilterCriteria(object sender, EventArgs e)
        {
            AddQueryFieldForm criteriaFrm;
            int index, i;
            CriteriaObject criteria;
            if (criteriaGrid.SelectedCells.Count <= 0)
                return;
            i = criteriaGrid.SelectedCells[0].RowIndex;
            // Only the first selected cell's row counts. Its index column holds the criterion's
            // position in QueryList, and Int32.Parse throws if that cell is not numeric.
            index = Int32.Parse(criteriaGrid.Rows[i].Cells[ResourceKeys.Lookup.Resolve(3580)].Value.ToString());
            criteria = this.noticeSettings.QueryList[index];
            criteriaFrm = new AddQueryFieldForm(GetRecordTableName(), GetCustomFilterFieldName(criteria), GetCustomFilterComparisonOperator(criteria), GetCustomFilterValue(criteria));
            criteriaFrm.SelectedTableIndex = GetCriteriaTableIndex();
            // Cancel leaves the existing criterion untouched, because nothing is removed before
            // the dialog returns OK.
            if (criteriaFrm.ShowDialog() != DialogResult.OK) { return; }
            try
            {
                // Removing and then inserting at the same index keeps the order. For example,
                // editing the criterion at position 2 of 4 leaves the new one at position 2.
                this.noticeSettings.QueryList.RemoveAt(index);
                CriteriaObject newCriteria = new CriteriaObject();
                SetCustomFilterFieldName(newCriteria, criteriaFrm.cbFieldName.Text);
                SetCustomFilterComparisonOperator(newCriteria, criteriaFrm.cbOperator.EditValue);
                SetCustomFilterValue(newCriteria, criteriaFrm.cbValue.Text);
                this.noticeSettings.QueryList.Insert(index, newCriteria);
                PopulateCriteriaGrid();
                ConfigureGridColumns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void RemoveFilterCriteria(object sender, EventArgs e)
        {
            int rmv, index;
            if (criteriaGrid.SelectedCells.Count > 0)
            {
                rmv = criteriaGrid.SelectedCells[0].RowIndex;
                index = Int32.Parse(criteriaGrid.Rows[rmv].Cells[ResourceKeys.Lookup.Resolve(3580)].Value.ToString());
                // The position is read before the user is asked. Any answer other than Yes leaves
                // QueryList as it was.
                if (MessageBox.Show(ResourceKeys.Lookup.Resolve(4048), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }
                this.noticeSettings.QueryList.RemoveAt(index);
                PopulateCriteriaGrid();
                ConfigureGridColumns();
            }
        }


        private void OnNumericKeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key. Digits, control keys such as Backspace,
            // whitespace, commas and minus pass, so "1, 5-7" can be typed while a letter cannot.
            // The combined text is not checked here.
            e.Handled = !(Char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar) || e.KeyChar == ',' || e.KeyChar == '-');
        }

        private void UpdateControlStates(object sender, System.EventArgs e)
        {
            // Only the custom-table record type enables the custom filter and e-mail controls. Any
            // other type disables them and reloads the date fields for the record's own table.
            if (recordTypeComboBox.Text.ToLower() == ResourceKeys.Lookup.Resolve(3762))
            {
                customFilterGroup.Enabled = true;
                customEmailFieldsEdit.Enabled = true;
                customEmailFieldsCheckBox.Enabled = true;
            }
            else
            {
                customEmailFieldsEdit.Enabled = false;
                customFilterGroup.Enabled = false;
                customEmailFieldsCheckBox.Enabled = false;
                LoadActDateFields();
            }
            // The criteria grid is rebuilt only while hasPendingChanges is set. Otherwise a record
            // type change leaves the grid as it was.
            if (hasPendingChanges)
            {
                PopulateCriteriaGrid();
                ConfigureGridColumns();
            }
        }

        private void LoadActDateFields()
        {
            List<string> lstFields = null;
            // Same empty-list fallback as LoadDateFields, but keyed on GetRecordTableName, which
            // is called for both the check and the lookup.
            lstFields = HasTable(GetRecordTableName()) ? Processor.GetDateFields(GetRecordTableName()) : new List<string>();
            this.dateFieldComboBox.Items.Clear();
            this.dateFieldComboBox.Items.AddRange(lstFields.ToArray());
        }
    }
}
