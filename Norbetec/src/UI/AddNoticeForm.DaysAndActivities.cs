/*
 * Lets the user build, edit and remove the day rules and activity rules held in noticeSettings,
 * and checks the record-type input. Add and edit handlers open a modal DayForm or ActivityForm,
 * write the result into noticeSettings.DaySettings or ActivitySettings, and then rebuild the
 * matching grid. Grid rows are looked up by index into those lists, so a grid must always be
 * rebuilt after its list changes for selections to map back to the right entry. The activity
 * dialogs get their day choices from the trigger selection and their lookup lists from Processor.
 */
namespace Norbetec.UI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using DevExpress.XtraBars.Ribbon;
	using Norbetec.Config;
	using Norbetec.UI.Forms;
	using Norbetec.Mail;
	using Act.Shared.Collections;
	using Act.Framework;

	public partial class AddNoticeForm : RibbonForm
	{
		/// <summary>
		/// Opens ActivityForm for a new activity and appends the confirmed result to
		/// ActivitySettings. Cancelling the dialog leaves the settings unchanged.
		/// </summary>
		private void AddActivity(object a, System.EventArgs b)
		{
			var days = noticeSettings.DaySettings;
			using ActivityForm activityForm = new ActivityForm();
			// Each trigger type chooses which days the activity dialog offers. Index 0 passes the
			// form's own DaySettings list itself. Indexes 1 and 2 build new days from the checked
			// items of daysOfWeekList or daysOfMonthList. Any other index, including -1 when nothing
			// is selected, shows a warning and stops.
			if (triggerComboBox.SelectedIndex == 0)
			{
				activityForm.Days = days;
			}
			else if (triggerComboBox.SelectedIndex == 1)
			{
				// Each checked entry becomes a fresh DayObject built from the item's display text,
				// so with three days checked the dialog gets three new objects that are not stored
				// in DaySettings.
				List<DayObject> passedDays = new List<DayObject>();
				for (int i = 0; i < daysOfWeekList.CheckedIndices.Count; i++)
				{
					DayObject day = new DayObject();
					SetDayObjectDowDomFlag(day, true);
					SetDayObjectDowDomValue(day, daysOfWeekList.GetItemText(daysOfWeekList.Items[daysOfWeekList.CheckedIndices[i]]));
					passedDays.Add(day);
				}

				activityForm.Days = passedDays;
			}
			else if (triggerComboBox.SelectedIndex == 2)
			{
				List<DayObject> dueDays = new List<DayObject>();
				for (int i = 0; i < daysOfMonthList.CheckedIndices.Count; i++)
				{
					DayObject day = new DayObject();
					SetDayObjectDowDomFlag(day, true);
					SetDayObjectDowDomValue(day, daysOfMonthList.GetItemText(daysOfMonthList.Items[daysOfMonthList.CheckedIndices[i]]));
					dueDays.Add(day);
				}

				activityForm.Days = dueDays;
			}
			else
			{
				MessageBox.Show(Lang.Timer_ReminderAfterMustBeTime, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Activity types, priorities and users are reloaded from Processor on each open,
			// before the dialog is shown.
			activityForm.ActivityTypes = Processor.GetAllActivityTypes();
			activityForm.Priorities = Processor.GetAllPriorities();
			activityForm.Users = Processor.GetAllUsers();
			if (activityForm.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// The dialog's Activity is cast to ActivitySetting; any other type throws
			// InvalidCastException here.
			var newActivity = (ActivitySetting)(activityForm.Activity);

			noticeSettings.ActivitySettings.Add(newActivity);
			// The new entry is last in the list, so after the rebuild it shows as the last grid
			// row.
			LoadActivityGrid();
		}

		/// <summary>
		/// Rebuilds the activity grid from scratch, columns included, so row i always shows
		/// ActivitySettings[i]; EditActivity and DeleteActivity rely on this when they use a row
		/// index as a list index.
		/// </summary>
		private void LoadActivityGrid()
		{
			activityGrid.Rows.Clear();
			activityGrid.Columns.Clear();
			activityGrid.Columns.Add("Type", Lang.Activity_Type);
			activityGrid.Columns.Add("Day", Lang.Activity_Day);
			activityGrid.Columns.Add("ScheduleWith", Lang.Activity_ScheduleWith);
			activityGrid.Columns.Add("Subject", Lang.Activity_Subject);
			foreach (ActivitySetting activitySetting in noticeSettings.ActivitySettings)
			{
				int rowId = activityGrid.Rows.Add();
				DataGridViewRow dataGridViewRow = activityGrid.Rows[rowId];
				// Cells are filled by position, in the order of the columns above: the activity
				// type name, the day setting, the schedule-with value and the regarding value (the
				// activity's subject).
				dataGridViewRow.Cells[0].Value = GetActivityTypeName(activitySetting);
				dataGridViewRow.Cells[1].Value = GetDaySetting(activitySetting);
				dataGridViewRow.Cells[2].Value = GetScheduleWith(activitySetting);
				dataGridViewRow.Cells[3].Value = GetRegarding(activitySetting);
			}
			// Columns are walked through a plain enumerator; it is disposed in the finally block
			// only when it implements IDisposable.
			IEnumerator dgvEnumerator = activityGrid.Columns.GetEnumerator();

			try
			{
				while (dgvEnumerator.MoveNext())
				{
					var column = (DataGridViewColumn)dgvEnumerator.Current;
					// Fill mode makes the four columns share the grid's width instead of sizing to
					// content.
					column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
					column.SortMode = DataGridViewColumnSortMode.NotSortable;
				}
			}
			finally
			{
				var disposable = dgvEnumerator as IDisposable;
				disposable?.Dispose();
			}
		}

		/// <summary>
		/// Adds the day returned by DayForm unless the list already holds an equal one.
		/// </summary>
		private void AddDay(object a, System.EventArgs b)
		{
			using DayForm dayForm = new DayForm();
			if (dayForm.ShowDialog() != DialogResult.OK) return;
			var item = (DayObject)dayForm.Day;
			// List.Contains uses the DayObject's Equals, so a duplicate rule is silently dropped
			// and the grid is not refreshed.
			if (noticeSettings.DaySettings.Contains(item)) return;
			noticeSettings.DaySettings.Add(item);
			PopulateDayGrid();
		}

		/// <summary>
		/// Edits the day behind the first selected row; its row index is used directly as the
		/// position in DaySettings.
		/// </summary>
		private void EditDay(object a, System.EventArgs b)
		{
			using DayForm dayForm = new DayForm();
			var selectedRows = dayGrid.SelectedRows;
			if (selectedRows == null || selectedRows.Count <= 0)
			{
				return;
			}
			dayForm.Day = noticeSettings.DaySettings[selectedRows[0].Index];
			if (dayForm.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Removing and inserting at the same index replaces the rule in place, so the order of
			// the other rules is kept.
			noticeSettings.DaySettings.RemoveAt(selectedRows[0].Index);
			noticeSettings.DaySettings.Insert(selectedRows[0].Index, (DayObject)dayForm.Day);
			PopulateDayGrid();
		}

		private void DeleteDay(object a, System.EventArgs b)
		{
			var selectedRows = dayGrid.SelectedRows;
			if (selectedRows == null) return;
			if (selectedRows.Count > 0)
			{
				var existingDay = noticeSettings.DaySettings[selectedRows[0].Index];
				// The prompt appends the day's string form; answering anything but Yes keeps the
				// rule.
				if (MessageBox.Show(Lang.Question_RemoveDayRule + " " + existingDay + ".", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
				noticeSettings.DaySettings.RemoveAt(selectedRows[0].Index);
				PopulateDayGrid();
			}
		}

		/// <summary>
		/// Same day selection as AddActivity, but the edited activity replaces the selected one
		/// instead of being appended.
		/// </summary>
		private void EditActivity(object a, EventArgs b)
		{
			using ActivityForm activityForm = new ActivityForm();
			List<DayObject> days = noticeSettings.DaySettings;
			if (triggerComboBox.SelectedIndex == 0)
			{
				activityForm.Days = days;
			}
			else if (triggerComboBox.SelectedIndex == 1)
			{
				List<DayObject> passedDays = new List<DayObject>();
				for (int i = 0; i < daysOfWeekList.CheckedIndices.Count; i++)
				{
					DayObject day = new DayObject();
					SetDayObjectDowDomFlag(day, true);
					SetDayObjectDowDomValue(day, daysOfWeekList.GetItemText(daysOfWeekList.Items[daysOfWeekList.CheckedIndices[i]]));
					passedDays.Add(day);
				}

				activityForm.Days = passedDays;
			}
			else if (triggerComboBox.SelectedIndex == 2)
			{
				List<DayObject> dueDays = new List<DayObject>();
				for (int i = 0; i < daysOfMonthList.CheckedIndices.Count; i++)
				{
					DayObject day = new DayObject();
					SetDayObjectDowDomFlag(day, true);
					SetDayObjectDowDomValue(day, daysOfMonthList.GetItemText(daysOfMonthList.Items[daysOfMonthList.CheckedIndices[i]]));
					dueDays.Add(day);
				}

				activityForm.Days = dueDays;
			}
			else
			{
				MessageBox.Show(Lang.Timer_ReminderAfterMustBeTime, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			activityForm.ActivityTypes = Processor.GetAllActivityTypes();
			activityForm.Priorities = Processor.GetAllPriorities();
			activityForm.Users = Processor.GetAllUsers();
			// The trigger check runs before this selection check, so the trigger warning can
			// appear even when no activity row is selected.
			var selectedRows = activityGrid.SelectedRows;
			if (selectedRows == null || selectedRows.Count <= 0)
			{
				return;
			}

			var existingActivity = noticeSettings.ActivitySettings[selectedRows[0].Index];
			activityForm.Activity = existingActivity;

			if (activityForm.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// Replacing at the same index keeps the activity's position, and so its grid row,
			// unchanged.
			noticeSettings.ActivitySettings.RemoveAt(selectedRows[0].Index);
			noticeSettings.ActivitySettings.Insert(selectedRows[0].Index, (ActivitySetting)(activityForm.Activity));
			LoadActivityGrid();
		}

		private void DeleteActivity(object a, System.EventArgs b)
		{
			if (activityGrid.SelectedCells.Count > 0)
			{
				// Uses the row of the first selected cell, so clicking any cell of a row is enough
				// to pick it for removal.
				int rowIndex = activityGrid.SelectedCells[0].RowIndex;
				// selectedIndex is that same row index and serves as the position in
				// ActivitySettings.
				int selectedIndex = int.Parse(activityGrid.Rows[rowIndex].Index.ToString());
				if (MessageBox.Show(Lang.Question_RemoveActivityRule, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
				noticeSettings.ActivitySettings.RemoveAt(selectedIndex);
				LoadActivityGrid();
			}
		}

		/// <summary>
		/// Only reports problems: on the first missing value it shows a message and returns, and it
		/// changes no settings either way.
		/// </summary>
		private void ValidateInput(object a, System.EventArgs b)
		{
			if (string.IsNullOrEmpty(recordTypeComboBox.Text))
			{
				MessageBox.Show(Lang.Noticer_CannotProceed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// The comparison ignores case. For the custom-table type, a table in tableComboBox is
			// also required.
			if (recordTypeComboBox.Text.ToLower() == ResolveService(3762))
			{
				if (string.IsNullOrEmpty(tableComboBox.Text))
				{
					MessageBox.Show(Lang.Noticer_CannotProceedNewOnly, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}
		}
	}
}
