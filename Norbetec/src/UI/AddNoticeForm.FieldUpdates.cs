/*
 * These handlers drive the notice form's report, trigger, email and field-update controls. They
 * read and write the shared noticeSettings object. Most handlers enable or disable a control, or
 * switch the trigger tab, from the state of another control. The two day-list toggles share the
 * allSelected flag. Field-update actions live in noticeSettings.FieldUpdateActions and are edited
 * only through the add, edit and delete handlers, each of which calls UpdateGridView to rebuild
 * fieldUpdateGrid from that list, so grid row N always shows list item N.
 */
using Norbetec.Config;
using Norbetec.Db.Helpers;
using Norbetec.UI.Forms;
using System;
using System.Windows.Forms;

namespace Norbetec.UI
{
    public partial class AddNoticeForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Opens the report-column dialog with the record type, the table name, the contact field
        /// names and a second field list, then seeds it with the current ReportColumns. Only an OK
        /// result writes the dialog's list back, so cancelling leaves the settings unchanged.
        /// </summary>
        private void ConfigureReportColumnsClick(object sender, EventArgs e)
        {
            using ReportColumnSettingsForm form = new ReportColumnSettingsForm();
            form.RecordType = recordTypeComboBox.Text;
            form.CustomTableName = tableComboBox.Text;
            form.ContactFields = GetFieldNames(TableName.CONTACT);
            // The comparison is case-insensitive, so "Opportunity" and "opportunity" both load
            // opportunity fields; any other record type is treated as a custom table named by
            // tableComboBox.
            if (recordTypeComboBox.Text.ToLower() == "opportunity")
            {
                form.CustomFields = GetFieldNames(TableName.OPPORTUNITY);
            }
            else
            {
                form.CustomFields = GetFieldNames(tableComboBox.Text);
            }
            // The dialog is seeded before ShowDialog so it opens with the columns already saved.
            form.SetFieldsList(noticeSettings.ReportColumns);
            if (form.ShowDialog() == DialogResult.OK)
            {
                noticeSettings.ReportColumns = form.GetFieldsList();
            }
        }

        /// <summary>
        /// While the notice goes to the contact the report group is disabled; else it is enabled.
        /// </summary>
        private void OnSendReportCheckedChanged(object sender, EventArgs e)
        {
            if (sendToContactRadioButton.Checked)
            {
                reportGroupBox.Enabled = false;
            }
            else
            {
                reportGroupBox.Enabled = true;
            }
        }

        /// <summary>
        /// Reapplies the same rule when the send-to-contact button changes, so the report group
        /// matches it.
        /// </summary>
        private void SyncReportGroupEnabled(object sender, EventArgs e)
        {
            if (sendToContactRadioButton.Checked)
            {
                reportGroupBox.Enabled = false;
            }
            else
            {
                reportGroupBox.Enabled = true;
            }
        }

        /// <summary>
        /// An empty trigger selection shows the empty tab; indexes 0, 1 and 2 pick the date-field,
        /// day-of-week and day-of-month tabs, and any other index leaves the current tab.
        /// </summary>
        private void OnTabSelectorChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(triggerComboBox.Text))
            {
                tabControl.SelectedTab = noTriggerTab;
            }
            else if (triggerComboBox.SelectedIndex == 0)
            {
                tabControl.SelectedTab = dateFieldTab;
            }
            else if (triggerComboBox.SelectedIndex == 1)
            {
                tabControl.SelectedTab = dayOfWeekTab;
            }
            else if (triggerComboBox.SelectedIndex == 2)
            {
                tabControl.SelectedTab = dayOfMonthTab;
            }
        }

        /// <summary>
        /// allSelected is flipped after applying it, so each click sets every item to the opposite
        /// of the previous click. The flag is shared with ToggleAllDaysOfMonth, so clicking one
        /// list changes what the next click on the other list does.
        /// </summary>
        private void ToggleAllDaysOfWeek(object sender, EventArgs e)
        {
            for (int i = 0; i < daysOfWeekList.Items.Count; i++)
            {
                daysOfWeekList.SetItemChecked(i, allSelected);
            }
            allSelected = !allSelected;
        }

        /// <summary>
        /// Uses the same flip as the day-of-week toggle. For example, if allSelected is true, a
        /// click here checks every day of the month and sets the flag to false, so the next click
        /// on either list clears all of that list's items.
        /// </summary>
        private void ToggleAllDaysOfMonth(object sender, EventArgs e)
        {
            for (int i = 0; i < daysOfMonthList.Items.Count; i++)
            {
                daysOfMonthList.SetItemChecked(i, allSelected);
            }
            allSelected = !allSelected;
        }

        private void HandleNoOpClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The contact email field list is editable only while its check box is ticked.
        /// </summary>
        private void SyncContactEmailFieldsEnabled(object sender, EventArgs e)
        {
            if (contactEmailFieldsCheckBox.Checked)
            {
                contactEmailFields.Enabled = true;
            }
            else
            {
                contactEmailFields.Enabled = false;
            }
        }

        /// <summary>
        /// The custom email field editor follows its check box in the same way.
        /// </summary>
        private void SyncCustomEmailFieldsEnabled(object sender, EventArgs e)
        {
            if (customEmailFieldsCheckBox.Checked)
            {
                customEmailFieldsEdit.Enabled = true;
            }
            else
            {
                customEmailFieldsEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Checks the form before opening the dialog: a missing record type, or a table-dependent
        /// record type with no table chosen, shows a message and returns. Otherwise it opens
        /// UpdateFieldForm, and on a Yes result appends a new action built from the dialog's
        /// controls and redraws the grid.
        /// </summary>
        private void AddFieldUpdateAction(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(recordTypeComboBox.Text))
            {
                MessageBox.Show(ResolveService(3858), GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The record type is lower-cased for this check, so the table requirement applies
            // whatever the case of the text.
            if (recordTypeComboBox.Text.ToLower() == ResolveService(3762) && string.IsNullOrEmpty(tableComboBox.Text))
            {
                MessageBox.Show(ResolveService(3930), GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            using UpdateFieldForm form = new UpdateFieldForm();
            form.Processor = Processor;
            form.TableName = tableComboBox.Text;
            // These comparisons use the text as typed, without lower-casing. Because of the
            // else-if, at most one of the two link flags is set.
            if (recordTypeComboBox.Text == ResolveService(4734))
            {
                form.LinkedToCustomTable = true;
            }
            else if (recordTypeComboBox.Text == ResolveService(696))
            {
                form.LinkedToOpp = true;
            }
            // The dialog must return Yes, not OK, for the action to be added; any other result
            // leaves the list as it was.
            if (DialogResult.Yes == form.ShowDialog())
            {
                try
                {
                    FieldUpdateObject fieldUpdateObject = new FieldUpdateObject();
                    fieldUpdateObject.FieldName = form.fieldNameComboBox.Text;
                    fieldUpdateObject.RecordType = form.recordTypeComboBox.Text;
                    fieldUpdateObject.Value = form.valueTextBox.Text;
                    noticeSettings.FieldUpdateActions.Add(fieldUpdateObject);
                    UpdateGridView();
                }
                catch (Exception ex)
                {
                    // A failure while building, adding or redrawing is shown with its exception
                    // message, and the form stays open.
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Does nothing when no cell is selected. Otherwise the row of the first selected cell is
        /// used directly as an index into FieldUpdateActions, which holds because UpdateGridView
        /// adds one row per action in list order.
        /// </summary>
        private void EditFieldUpdateAction(object sender, EventArgs e)
        {
            if (fieldUpdateGrid.SelectedCells.Count > 0)
            {
                using UpdateFieldForm form = new UpdateFieldForm();
                int rowIndex = fieldUpdateGrid.SelectedCells[0].RowIndex;
                DataGridViewRow row = fieldUpdateGrid.Rows[rowIndex];
                FieldUpdateObject fieldUpdateObject = noticeSettings.FieldUpdateActions[row.Index];
                // IsLoading is set before the stored record type, field name and value are copied
                // into the dialog's controls.
                form.IsLoading = true;
                form.TableName = tableComboBox.Text;
                form.Processor = Processor;
                form.recordTypeComboBox.Text = fieldUpdateObject.RecordType;
                form.fieldNameComboBox.Text = fieldUpdateObject.FieldName;
                form.valueTextBox.Text = fieldUpdateObject.Value;
                if (DialogResult.Yes == form.ShowDialog())
                {
                    try
                    {
                        // The old action is removed and the new one is inserted at the same index,
                        // so the order is kept. For example, editing row 2 of 4 leaves the
                        // replacement at index 2 with the other three in place.
                        noticeSettings.FieldUpdateActions.RemoveAt(rowIndex);
                        FieldUpdateObject fieldUpdateObject2 = new FieldUpdateObject();
                        fieldUpdateObject2.FieldName = form.fieldNameComboBox.Text;
                        fieldUpdateObject2.RecordType = form.recordTypeComboBox.Text;
                        fieldUpdateObject2.Value = form.valueTextBox.Text;
                        noticeSettings.FieldUpdateActions.Insert(rowIndex, fieldUpdateObject2);
                        UpdateGridView();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before removing anything; with no cell selected, or a No answer,
        /// the list is unchanged.
        /// </summary>
        private void DeleteFieldUpdateAction(object sender, EventArgs e)
        {
            if (fieldUpdateGrid.SelectedCells.Count > 0)
            {
                int rowIndex = fieldUpdateGrid.SelectedCells[0].RowIndex;
                // Rows[rowIndex].Index is the same as rowIndex, so this is the position of the
                // matching action in FieldUpdateActions.
                int index = fieldUpdateGrid.Rows[rowIndex].Index;
                if (DialogResult.Yes == MessageBox.Show("Do you want to remove the selected fields value update?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    noticeSettings.FieldUpdateActions.RemoveAt(index);
                    UpdateGridView();
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch on each call: it clears rows and columns, re-adds the
        /// three columns, then adds one row per action. Cells 0, 1 and 2 hold RecordType, FieldName
        /// and Value.
        /// </summary>
        private void UpdateGridView()
        {
            fieldUpdateGrid.Rows.Clear();
            fieldUpdateGrid.Columns.Clear();
            fieldUpdateGrid.Columns.Add(ResolveService(4900), ResolveService(4924));
            fieldUpdateGrid.Columns.Add(ResolveService(462), ResolveService(462));
            fieldUpdateGrid.Columns.Add(ResolveService(510), ResolveService(510));
            foreach (FieldUpdateObject current in noticeSettings.FieldUpdateActions)
            {
                int num = fieldUpdateGrid.Rows.Add();
                DataGridViewRow row = fieldUpdateGrid.Rows[num];
                row.Cells[0].Value = current.RecordType;
                row.Cells[1].Value = current.FieldName;
                row.Cells[2].Value = current.Value;
            }
            // Every column fills the width and cannot be sorted, which keeps the rows in list
            // order so the edit and delete handlers can use a row index as the list index.
            foreach (DataGridViewColumn dataGridViewColumn in fieldUpdateGrid.Columns)
            {
                dataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void SyncReplyToAddressEnabled(object sender, EventArgs e)
        {
            // The reply-to address is editable only while its box is ticked.
            replyToTextBox.Enabled = replyToCheckBox.Checked;
        }

        private void OnDateFieldChanged(object sender, EventArgs e)
        {
        }
    }
}
