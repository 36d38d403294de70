/*
 * Lets the notice wizard edit its list of day settings, fill its field pickers from a chosen
 * source table, and switch trigger pages. NoticeOptions.DaySettings holds the day entries. The
 * grid is rebuilt from that list after every change, and edit and delete find an entry by its grid
 * row index, so rows and list positions must stay in the same order. Changing the source table
 * clears every field picker and fills it again from ActManager. The allSelected field carries the
 * state of the check-all toggle from one click to the next.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Norbetec.Config;
using Norbetec.Db;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Norbetec.Common;
using Norbetec.Components;

namespace Norbetec.UI.Forms
{
    public partial class ConfigureNoticeWizardForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Events

        /// <summary>
        /// Adds a new day entry. DayForm hands back its result through Tag, and the grid changes
        /// only after OK and only when the entry is new.
        /// </summary>
        private void daySettingsDataGridView_DoubleClick(object sender, EventArgs e)
        {
            using (DayForm f = new DayForm())
            {
                if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                DayObject dObj = (DayObject)f.Tag;

                // An entry the list already Contains is dropped without a message, and the grid is
                // not redrawn.
                if (NoticeOptions.DaySettings.Contains(dObj))
                    return;

                NoticeOptions.DaySettings.Add(dObj);

                RefreshDayList();
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch, one row per DaySettings entry in list order, so row i
        /// always shows DaySettings[i].
        /// </summary>
        private void RefreshDayList()
        {
            daySettingsDataGridView.Rows.Clear();
            daySettingsDataGridView.Columns.Clear();

            // Two columns are made: the first holds SignVal and the second holds Expression.
            daySettingsDataGridView.Columns.Add("", "");
            daySettingsDataGridView.Columns.Add("", "");

            foreach (DayObject obj in NoticeOptions.DaySettings)
            {
                int i = daySettingsDataGridView.Rows.Add();

                daySettingsDataGridView.Rows[i].Cells[0].Value = obj.SignVal;
                daySettingsDataGridView.Rows[i].Cells[1].Value = obj.Expression;
            }

            foreach (DataGridViewColumn c in daySettingsDataGridView.Columns)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Turning off sorting keeps row order equal to list order, which the edit and
                // delete handlers rely on when they index by row.
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Opens DayForm already filled with the selected entry, and puts the edited result back at
        /// the same list position.
        /// </summary>
        private void bbiEditDay_ItemClick(object sender, EventArgs e)
        {
            using DayForm f = new DayForm();

            // When more than one row is selected, only the first is used.
            System.Windows.Forms.DataGridViewSelectedRowCollection dgvrc = daySettingsDataGridView.SelectedRows;

            if (dgvrc == null || dgvrc.Count <= 0)
                return;

            DayObject dObj = NoticeOptions.DaySettings[dgvrc[0].Index];

            f.Tag = dObj;

            if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // Removing and then inserting at the same index replaces the entry in place, so the
            // rest of the list keeps its order.
            NoticeOptions.DaySettings.RemoveAt(dgvrc[0].Index);
            NoticeOptions.DaySettings.Insert(dgvrc[0].Index, (DayObject)f.Tag);

            RefreshDayList();
        }

        /// <summary>
        /// Deletes the selected entry, but only after the user answers Yes to a prompt that shows
        /// the entry's text in quotes.
        /// </summary>
        private void bbiDeleteDay_ItemClick(object sender, EventArgs e)
        {
            System.Windows.Forms.DataGridViewSelectedRowCollection dgvrc = daySettingsDataGridView.SelectedRows;

            if (dgvrc == null || dgvrc.Count <= 0)
                return;

            DayObject dObj = NoticeOptions.DaySettings[dgvrc[0].Index];

            String str = "\"" + dObj?.ToString() + "\"";

            if (MessageBox.Show(str, Path.GetApplicationName(),
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;

            NoticeOptions.DaySettings.RemoveAt(dgvrc[0].Index);

            RefreshDayList();
        }

        /// <summary>
        /// Sets every item in clbFields to the current allSelected value and then flips that value,
        /// so clicks alternate. If allSelected is true, the first click checks all items and the
        /// second unchecks them.
        /// </summary>
        private void bbiCheckedAll_ItemClick(object sender, EventArgs e)
        {
            for (int i = 0; i < clbFields.Items.Count; i++)
            {
                clbFields.SetItemChecked(i, allSelected);
            }

            allSelected = !allSelected;
        }

        #endregion

        /// <summary>
        /// Fills each field picker from the fields of source a, shown by their Tag. Every list is
        /// cleared first, so a null or empty a leaves all pickers empty.
        /// </summary>
        private void LoadFields(string a)
        {
            lbSourceFields.Items.Clear();
            cbCareField.Properties.Items.Clear();
            cbConditionField.Properties.Items.Clear();
            cbDateField.Properties.Items.Clear();
            cbDateMode.Properties.Items.Clear();
            cbUpdateField.Properties.Items.Clear();
            cbValueField.Properties.Items.Clear();
            cbChoice.Properties.Items.Clear();

            if (string.IsNullOrEmpty(a))
                return;

            sourceFields = ActManager.Instance.GetAllFields(a);

            // Only fields of the three date-time kinds go into cbDateField, so that picker can stay
            // empty while the others are filled.
            IEnumerable<GenericField> dateFields = sourceFields.Where(x => x.GenericFieldType == GenericFieldType.DateTime || x.GenericFieldType == GenericFieldType.NtkDateTime || x.GenericFieldType == GenericFieldType.DateTimeNewDay);

            lbSourceFields.Items.AddRange(sourceFields.Select(x => x.Tag).ToArray());

            cbCareField.Properties.Items.AddRange(sourceFields.Select(x => x.Tag).ToArray());

            // Pickers start at their first item only when they have one.
            if (cbCareField.Properties.Items.Count > 0)
                cbCareField.SelectedIndex = 0;

            cbConditionField.Properties.Items.AddRange(sourceFields.Select(x => x.Tag).ToArray());

            if (cbConditionField.Properties.Items.Count > 0)
                cbConditionField.SelectedIndex = 0;

            cbDateField.Properties.Items.AddRange(dateFields.Select(x => x.Tag).ToArray());

            if (cbDateField.Properties.Items.Count > 0)
                cbDateField.SelectedIndex = 0;

            // cbDateMode gets three fixed entries and always starts on the first.
            cbDateMode.Properties.Items.Add("");
            cbDateMode.Properties.Items.Add("");
            cbDateMode.Properties.Items.Add("");
            cbDateMode.SelectedIndex = 0;

            cbUpdateField.Properties.Items.AddRange(sourceFields.Select(x => x.Tag).ToArray());

            cbValueField.Properties.Items.AddRange(sourceFields.Select(x => x.Tag).ToArray());

            // cbValueField gets a preselection only when there are at least two fields; with a
            // single field it is left unselected.
            if (sourceFields?.Count > 0)
                cbUpdateField.SelectedIndex = 0;

            if (sourceFields?.Count > 1)
                cbValueField.SelectedIndex = 0;

            // These five entries are fixed too; the list is cleared at the top like the others.
            cbChoice.Properties.Items.Add("");
            cbChoice.Properties.Items.Add("");
            cbChoice.Properties.Items.Add("");
            cbChoice.Properties.Items.Add("");
            cbChoice.Properties.Items.Add("");
            cbChoice.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs each time the source table selection changes, so pickers never keep fields from the
        /// previous source.
        /// </summary>
        private void FileListComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The order matters: OnSourceTableChanging runs before the fields are reloaded and
            // OnSourceTableChanged after, once the pickers hold the new source's fields.
            OnSourceTableChanging();

            LoadFields((string)cbSourceTable.SelectedItem);

            OnSourceTableChanged();
        }

        /// <summary>
        /// Replaces the items of cbRecordDateField with the date fields of the table chosen in
        /// cbRecordTable.
        /// </summary>
        private void LoadDateFields()
        {
            // An empty or missing selection leaves cbRecordDateField untouched, keeping its previous
            // items.
            if (string.IsNullOrEmpty((string)cbRecordTable.SelectedItem))
                return;

            List<string> dateFields = ActManager.Instance.GetDateFields((string)cbRecordTable.SelectedItem);

            cbRecordDateField.Items.Clear();

            cbRecordDateField.Items.AddRange(dateFields.ToArray());
        }

        /// <summary>
        /// Shows the trigger page that matches the selected item in cbTriggerType.
        /// </summary>
        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When no trigger type is chosen the wizard falls back to the tpNoTriggerType page.
            if (string.IsNullOrEmpty((string)cbTriggerType.SelectedItem))
            {
                tcTriggerType.SelectedTab = tpNoTriggerType;
                return;
            }

            // Pages follow the item order of cbTriggerType; any index past 3 leaves the current page
            // as it is.
            switch (cbTriggerType.SelectedIndex)
            {
                case 0:
                    tcTriggerType.SelectedTab = tpDateField;
                    break;

                case 1:
                    tcTriggerType.SelectedTab = tpDayOfWeek;
                    break;

                case 2:
                    tcTriggerType.SelectedTab = tpDateOfMonth;
                    break;

                case 3:
                    tcTriggerType.SelectedTab = tpOtherTrigger;
                    break;
            }
        }
    }
}
