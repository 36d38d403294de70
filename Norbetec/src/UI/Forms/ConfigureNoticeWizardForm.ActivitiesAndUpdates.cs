/*
 * Keeps two wizard grids in step with the activity and field-update lists on NoticeOptions, and
 * edits those lists through modal dialogs. Each grid is rebuilt from its list after every change,
 * so a grid row's index equals its list index, and edit and remove rely on that. Editing an
 * activity picks a day list for ActivityForm from the default-activity choice, loads lookups from
 * ActManager, then replaces the chosen setting on OK. Adding a field update checks two combos,
 * sets up UpdateFieldForm by the delay method, and appends the result on Yes.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Norbetec.Common;
using Norbetec.Components;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db;
using Norbetec.Localization;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norbetec.UI.Forms
{
    public partial class ConfigureNoticeWizardForm : RibbonForm
    {
        /// <summary>
        /// Clears columns as well as rows, so repeated calls never duplicate columns; rows follow
        /// ActivitySettings order, and an empty list leaves only the headers.
        /// </summary>
        private void UpdateActivityTable()
        {
            dgActivities.Rows.Clear();
            dgActivities.Columns.Clear();

            dgActivities.Columns.Add("ActivityAction", "Action");
            dgActivities.Columns.Add("Subject", "Subject");
            dgActivities.Columns.Add("ActivityType", "Activity Type");
            dgActivities.Columns.Add("Priority", "Priority");

            foreach (ActivitySetting aSetting in NoticeOptions.ActivitySettings)
            {
                int rowIndex = dgActivities.Rows.Add();
                DataGridViewRow row = dgActivities.Rows[rowIndex];

                row.Cells[0].Value = aSetting.ActivityAction;
                row.Cells[1].Value = aSetting.Subject;
                row.Cells[2].Value = aSetting.ActivityType;
                row.Cells[3].Value = aSetting.Priority;
            }

            foreach (DataGridViewColumn aColumn in dgActivities.Columns)
            {
                aColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Turning off sorting keeps display order equal to list order, which the index
                // lookups in edit and remove depend on.
                aColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void btnEditActivity_Click(object sender, EventArgs e)
        {
            List<DayObject> daySettings = NoticeOptions.DaySettings;
            using ActivityForm af = new ActivityForm();

            // Index 0 reuses the saved DaySettings, 1 and 2 build one DayObject per checklist
            // item, and 3 uses one same-day entry. With no selection (-1) the user is warned and
            // the dialog is disposed unshown.
            switch (cmbDefaultActivity.SelectedIndex)
            {
                case 0:
                    af.Days = daySettings;
                    break;
                case 1:
                    List<DayObject> activityChangeDays = new List<DayObject>();

                    foreach (var item in ckbActivityChanges.Items)
                    {
                        DayObject newDayObject = new DayObject();
                        // The checked state is looked up by the item's text through FindString,
                        // and only IsSelected is set on the new DayObject.
                        newDayObject.IsSelected = ckbActivityChanges.GetItemChecked(ckbActivityChanges.FindString((string)item));
                        activityChangeDays.Add(newDayObject);
                    }

                    af.Days = activityChangeDays;
                    break;
                case 2:
                    List<DayObject> followUpDays = new List<DayObject>();

                    foreach (var item in ckbFollowUpDays.Items)
                    {
                        DayObject newDayObject = new DayObject();
                        newDayObject.IsSelected = ckbFollowUpDays.GetItemChecked(ckbFollowUpDays.FindString((string)item));
                        followUpDays.Add(newDayObject);
                    }

                    af.Days = followUpDays;
                    break;
                case 3:
                    List<DayObject> sameDay = new List<DayObject>();

                    // A single entry built with offset 0 and After.
                    sameDay.Add(new DayObject(0, BeforeOrAfter.After));

                    af.Days = sameDay;
                    break;
                default:
                    MessageBox.Show("Select a default activity first.", Messages.IncompleteSelection, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
            }
            // Lookups are loaded before the row check below, so they are fetched even when no row
            // turns out to be selected.
            af.ActivityTypes = ActManager.Instance.GetAllActivityTypes();
            af.Priorities = ActManager.Instance.GetAllPriorities();
            af.Users = ActManager.Instance.GetAllUsers();

            DataGridViewSelectedRowCollection selectedRows = dgActivities.SelectedRows;

            // With no selected row the method returns without showing the dialog; the using
            // declaration still disposes it.
            if (selectedRows.Count <= 0) return;

            // The first selected row's index is used directly as the list index; for example, row
            // 2 edits ActivitySettings[2].
            ActivitySetting aSetting = NoticeOptions.ActivitySettings[selectedRows[0].Index];

            af.ActivitySetting = aSetting;

            // When checkEdit1 is checked, the do-not-send-email box is cleared before the dialog
            // opens; otherwise it is left as ActivityForm sets it.
            if (checkEdit1.Checked)
            {
                af.ckbDoNotSendEmail.Checked = false;
            }

            if (af.ShowDialog() == DialogResult.OK)
            {
                // The list entry is replaced with the dialog's new setting rather than changed in
                // place, and the grid is rebuilt to show it.
                NoticeOptions.ActivitySettings[selectedRows[0].Index] = af.NewActivitySetting;
                UpdateActivityTable();
            }
        }

        private void btnRemoveActivity_Click(object sender, EventArgs e)
        {
            if (dgActivities.SelectedRows.Count <= 0)
            {
                return;
            }

            // The row index is kept as text and parsed back below, so the same integer reaches
            // RemoveAt.
            string setting = dgActivities.SelectedRows[0].Index.ToString();

            // Removal needs confirmation; later entries shift down one index, and the rebuild
            // realigns the rows with them.
            if (MessageBox.Show(Messages.RemoveSelectedActivity, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                NoticeOptions.ActivitySettings.RemoveAt(int.Parse(setting));
                UpdateActivityTable();
            }
        }

        private void addNewUpdate_Click(object sender, EventArgs e)
        {
            // A delay method must be chosen before anything else is checked.
            if (string.IsNullOrEmpty(cmbChangeDelayMethod.Text))
            {
                MessageBox.Show(Messages.SelectRequiredFieldCareAndConditionFields, Messages.IncompleteSelection, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // For the trimmed text "Changed", an assignment method is required too, since it
            // becomes the dialog's monitored field.
            if (cmbChangeDelayMethod.Text.Trim() == "Changed" && string.IsNullOrEmpty(cmbAssignmentMethod.Text))
            {
                MessageBox.Show(Messages.CareFieldMustDifferentConditionField, Messages.IncompleteSelection, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            using UpdateFieldForm updateFieldForm = new UpdateFieldForm
            {
                MonitoredField = cmbAssignmentMethod.Text,
            };

            // Index 2 enables field-value entry and index 1 enables days-for-process; index 0
            // enables neither.
            if (cmbChangeDelayMethod.SelectedIndex == 2)
            {
                updateFieldForm.EnableFieldValue = true;
            }

            if (cmbChangeDelayMethod.SelectedIndex == 1)
            {
                updateFieldForm.EnableDaysForProcess = true;
            }

            // Only a Yes result adds an entry; any other result leaves the list unchanged.
            if (updateFieldForm.ShowDialog() == DialogResult.Yes)
            {
                try
                {
                    // The three dialog text boxes are copied as typed; an exception is shown in a
                    // message box instead of closing the wizard.
                    FieldUpdateObject fieldUpdateObject = new FieldUpdateObject();

                    fieldUpdateObject.CareField = updateFieldForm.txtCareField.Text;
                    fieldUpdateObject.Condition = updateFieldForm.txtCondition.Text;
                    fieldUpdateObject.UpdateField = updateFieldForm.txtUpdateField.Text;

                    NoticeOptions.FieldUpdateActions.Add(fieldUpdateObject);
                    UpdateFieldActionTable();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same rebuild pattern as the activity table, keeping grid rows in FieldUpdateActions
        /// order.
        /// </summary>
        private void UpdateFieldActionTable()
        {
            dgFieldUpdateActivities.Rows.Clear();
            dgFieldUpdateActivities.Columns.Clear();

            dgFieldUpdateActivities.Columns.Add("CareField", "Care Field");
            dgFieldUpdateActivities.Columns.Add("Condition", "Condition");
            dgFieldUpdateActivities.Columns.Add("UpdateField", "UpdateField");

            foreach (FieldUpdateObject fieldUpdateObject in NoticeOptions.FieldUpdateActions)
            {
                int rowIndex = dgFieldUpdateActivities.Rows.Add();
                DataGridViewRow row = dgFieldUpdateActivities.Rows[rowIndex];

                row.Cells[0].Value = fieldUpdateObject.CareField;
                row.Cells[1].Value = fieldUpdateObject.Condition;
                row.Cells[2].Value = fieldUpdateObject.UpdateField;
            }

            foreach (DataGridViewColumn aColumn in dgFieldUpdateActivities.Columns)
            {
                aColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                aColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

    }
}
