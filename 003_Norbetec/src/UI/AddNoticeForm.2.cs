using System;
using System.Windows.Forms;
using Norbetec.UI;
using Norbetec.Config;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using Norbetec.Mail;
using Act.Shared.Collections;
using DevExpress.XtraBars.Ribbon;
using Norbetec.CTM;

namespace Norbetec.UI
{
    public partial class AddNoticeForm : RibbonForm
    {
        public Norbetec.Mail.NoticeProcessor Processor
        {
            get { return noticeProcessor; }
            set { noticeProcessor = value; }
        }

        private void LoadTableNames()
        {
            List<string> Tbls = null;
            Tbls = Processor.LoadTables();
            this.categoryComboBox.Items.Clear();
            this.categoryComboBox.Items.AddRange(Tbls.ToArray());
        }

        private void LoadHistoryTypes(object sender, EventArgs e)
        {
            List<string> lstHists = null;
            lstHists = Processor.GetAllHistoryTypes();
            // Items are appended without clearing, so running this after LoadHistoryTypeItems
            // lists every history type twice.
            this.categoryComboBox2.Items.AddRange(lstHists.ToArray());
            // Selecting index 0 throws if the processor returns no history types.
            this.categoryComboBox2.SelectedIndex = 0;
        }

        /// <summary>
        /// Date and custom e-mail fields are read from the table combo's current text, so they
        /// reflect whatever table is selected at load time.
        /// </summary>
        private void InitializeNoticeOptions()
        {
            LoadDateFields();
            LoadHistoryTypeItems();
            FillMessageOptions();
            LoadContactEmailFields();
            LoadCustomEmailFields();
        }

        private void LoadContactEmailFields()
        {
            List<string> lstEmails = null;
            lstEmails = Processor.GetContactEmailFields();
            // Sorted so the e-mail fields appear alphabetically in the dropdown.
            lstEmails.Sort();
            // Appends without clearing; calling this again duplicates the entries.
            this.contactEmailFields.Properties.Items.AddRange(lstEmails.ToArray());
        }

        private void LoadCustomEmailFields()
        {
            List<string> lstEmails = null;
            lstEmails = Processor.GetCustomTableEmailFields(categoryComboBox.Text);
            lstEmails.Sort();
            this.contactFieldsEdit.Properties.Items.AddRange(lstEmails.ToArray());
        }

        private void FillMessageOptions()
        {
            this.languageComboBox.Items.Clear();
            this.languageComboBox.Items.Add(ResourceKeys.Lookup.Resolve(3790));
            this.languageComboBox.Items.Add(ResourceKeys.Lookup.Resolve(3810));
            this.languageComboBox.Items.Add(ResourceKeys.Lookup.Resolve(3828));
            this.languageComboBox.Items.Add(ResourceKeys.Lookup.Resolve(3844));
        }

        private void LoadHistoryTypeItems()
        {
            List<string> lstHists = null;
            lstHists = Processor.GetAllHistoryTypes();
            this.categoryComboBox2.Items.AddRange(lstHists.ToArray());
            this.categoryComboBox2.SelectedIndex = 0;
        }

        private void LoadDateFields()
        {
            List<string> lstFields = null;
            lstFields = Processor.GetDateTimeFields(categoryComboBox.Text);
            this.dateFieldComboBox.Items.Clear();
            this.dateFieldComboBox.Items.AddRange(lstFields.ToArray());
        }

        private void HandleFormLoad(object sender, System.EventArgs e)
        {
            InitializeNoticeOptions();
        }

        private void AddFilterCriteria(object sender, EventArgs e)
        {
            CriteriaForm criteriaFrm;
            // A record type must be picked before criteria can be added, since it decides which
            // field list the dialog shows.
            if (String.IsNullOrEmpty(categoryComboBox3.Text))
            {
                MessageBox.Show(ResourceKeys.Lookup.Resolve(3858), (string)GetContactCollection(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (categoryComboBox3.Text.ToLower() == ResourceKeys.Lookup.Resolve(3762) && String.IsNullOrEmpty(categoryComboBox.Text))
            {
                MessageBox.Show(ResourceKeys.Lookup.Resolve(3930), (string)GetContactCollection(), MessageBoxButtons.OK, MessageBoxIcon.Error); return;
            }
            criteriaFrm = new CriteriaForm();
            criteriaFrm.FieldNames = GetFieldNamesForEntity();
            criteriaFrm.RhCc0BxSHG = Processor;
            SetCriteriaTableName(criteriaFrm, categoryComboBox.Text);
            SetCriteriaRecordType(criteriaFrm, categoryComboBox3.Text);
            // Returns unless the criteria dialog closes with Yes, so OK or Cancel results add
            // nothing and the settings stay unchanged.
            if (criteriaFrm.ShowDialog() != DialogResult.Yes) { return; }
            try
            {
                CustomFilterCriteria criteria = new CustomFilterCriteria();
                SetCustomFilterFieldName(criteria, criteriaFrm.cbField.Text);
                SetCustomFilterComparisonOperator(criteria, criteriaFrm.cbOperator.Text);
                SetCustomFilterValue(criteria, criteriaFrm.tbValue.Text);
                this.noticeSettings.Criteria.Add(criteria);
                // The grid is rebuilt from the settings list after each change, and its columns
                // are set up again after every rebuild.
                PopulateCriteriaGrid();
                ConfigureGridColumns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Maps the selected record type to its field list; an unmatched type yields an empty list,
        /// never null.
        /// </summary>
        private List<string> GetFieldNamesForEntity()
        {
            List<string> lstFields = new List<string>();
            string entity = categoryComboBox3.Text.ToLower();
            if (entity == ResourceKeys.Lookup.Resolve(4004))
                lstFields = Processor.GetAllContactFields();
            else if (entity == ResourceKeys.Lookup.Resolve(4022))
                lstFields = Processor.GetAllOpportunityFields();
            else if (entity == ResourceKeys.Lookup.Resolve(3762))
                lstFields = this.Processor.GetAllCustomTableFields(categoryComboBox.Text);
            return lstFields;
        }

        private void SaveFilterCriteria(object sender, EventArgs e)
        {
            CriteriaForm criteriaFrm;
            int index, i;
            CustomFilterCriteria criteria;
            if (criteriaGrid.SelectedCells.Count <= 0)
                return;
            criteriaFrm = new CriteriaForm();
            // Only the first selected cell decides the row, so a multi-cell selection still edits
            // one criterion.
            i = criteriaGrid.SelectedCells[0].RowIndex;
            // The grid row order is not trusted; the stored criteria index is read back from a
            // hidden column so the edit targets the right list entry even if the grid was sorted.
            index = Int32.Parse(criteriaGrid.Rows[i].Cells[ResourceKeys.Lookup.Resolve(3580)].Value.ToString());
            criteria = this.noticeSettings.Criteria[index];
            criteriaFrm.FieldName = (string)GetCustomFilterFieldName(criteria);
            SetCriteriaOperator(criteriaFrm, GetCustomFilterComparisonOperator(criteria));
            SetCriteriaValue(criteriaFrm, GetCustomFilterValue(criteria));
            SetCriteriaIsLoading(criteriaFrm, true);
            SetCriteriaRecordType(criteriaFrm, categoryComboBox3.Text);
            SetCriteriaTableName(criteriaFrm, categoryComboBox.Text);
            criteriaFrm.FieldNames = GetFieldNamesForEntity();
            criteriaFrm.RhCc0BxSHG = Processor;
            if (criteriaFrm.ShowDialog() != DialogResult.Yes) { return; }
            try
            {
                // Remove then insert at the same index keeps the edited criterion in its original
                // position; if building the new one throws after RemoveAt, the old criterion stays
                // removed.
                this.noticeSettings.Criteria.RemoveAt(index);
                CustomFilterCriteria newCriteria = new CustomFilterCriteria();
                SetCustomFilterFieldName(newCriteria, criteriaFrm.cbField.Text);
                SetCustomFilterComparisonOperator(newCriteria, criteriaFrm.cbOperator.Text);
                SetCustomFilterValue(newCriteria, criteriaFrm.tbValue.Text);
                this.noticeSettings.Criteria.Insert(index, newCriteria);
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
                // Same hidden index column as in editing; Int32.Parse throws if that cell is
                // empty, and this handler has no try block to catch it.
                index = Int32.Parse(criteriaGrid.Rows[rmv].Cells[ResourceKeys.Lookup.Resolve(3580)].Value.ToString());
                if (MessageBox.Show(ResourceKeys.Lookup.Resolve(4048), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }
                this.noticeSettings.Criteria.RemoveAt(index);
                PopulateCriteriaGrid();
                ConfigureGridColumns();
            }
        }


        private void OnNumericKeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, control keys such as Backspace, whitespace, commas and minus
            // signs, so a list like "1, -2" can be typed; all other keys are swallowed.
            e.Handled = !(Char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar) || e.KeyChar == ',' || e.KeyChar == '-');
        }

        private void UpdateControlStates(object sender, System.EventArgs e)
        {
            // Custom-table options are usable only for the custom-table record type; any other
            // type disables them and reloads the date list for that record type.
            if (categoryComboBox3.Text.ToLower() == ResourceKeys.Lookup.Resolve(3762))
            {
                customFilterGroup.Enabled = true;
                contactFieldsEdit.Enabled = true;
                contactCheck.Enabled = true;
            }
            else
            {
                contactFieldsEdit.Enabled = false;
                customFilterGroup.Enabled = false;
                contactCheck.Enabled = false;
                LoadActDateFields();
            }
            // The criteria grid is rebuilt only while changes are pending, so switching type does
            // not redraw an untouched grid.
            if (hasPendingChanges)
            {
                PopulateCriteriaGrid();
                ConfigureGridColumns();
            }
        }

        private void LoadActDateFields()
        {
            List<string> lstFields = null;
            lstFields = Processor.GetActDateFields(categoryComboBox3.Text);
            this.dateFieldComboBox.Items.Clear();
            this.dateFieldComboBox.Items.AddRange(lstFields.ToArray());
        }
    }
}
