/*
 * Copies the wizard's control states into a NoticeOptions object when Finish is clicked, then sets
 * the form's DialogResult to OK. An existing NoticeOptions is updated in place, and a new one is
 * created only when none was set, so any property this handler leaves untouched keeps its earlier
 * value. Groups of check boxes are read as if/else chains where the first checked box wins. Combo
 * and radio indices become enums either through explicit index branches or by a direct cast. Lists
 * are rebuilt from checked or selected items, and field and column choices are joined into
 * strings.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using Norbetec.Config;
using Norbetec.Config.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Norbetec.UI.Forms
{
    public partial class ConfigureNoticeWizardForm : RibbonForm
    {

        /// <summary>
        /// Runs once, when Finish is clicked; it never sets e.Cancel. A FormatException or
        /// OverflowException from Convert.ToInt32 stops it before DialogResult is set.
        /// </summary>
        private void wizardControl_FinishClick(object sender, CancelEventArgs e)
        {
			// Save the selection from the wizard into the object.
			if (this.NoticeOptions == null)
			{
				this.NoticeOptions = new NoticeOptions();
			}
			this.NoticeOptions.QueryList = this.queryList;

			// The first checked box in this order decides the type. If none is checked, NoticeType
			// keeps its prior value, or the default of a new object.
			if (this.checkDatabaseReport.Checked)
			{
				this.NoticeOptions.NoticeType = NoticeType.DatabaseReport;
			}
			else if (this.checkReminder.Checked)
			{
				this.NoticeOptions.NoticeType = NoticeType.Reminder;
			}
			else if (this.checkAnniversary.Checked)
			{
				this.NoticeOptions.NoticeType = NoticeType.Anniversary;
			}
			else if (this.checkNewRecord.Checked)
			{
				this.NoticeOptions.NoticeType = NoticeType.NewRecord;
			}
			else if (this.checkBirthday.Checked)
			{
				this.NoticeOptions.NoticeType = NoticeType.Birthday;
			}
			else if (this.checkActivity.Checked)
			{
				this.NoticeOptions.NoticeType = NoticeType.Activity;
			}
			else if (this.checkInactivity.Checked)
			{
				this.NoticeOptions.NoticeType = NoticeType.Inactivity;
			}
			else if (this.checkTask.Checked)
			{
				this.NoticeOptions.NoticeType = NoticeType.Task;
			}
			else if (this.checkAppointment.Checked)
			{
				this.NoticeOptions.NoticeType = NoticeType.Appointment;
			}
			else if (this.checkCustom.Checked)
			{
				this.NoticeOptions.NoticeType = NoticeType.Custom;
			}

			// The report type is read whatever notice type was picked, so a non-report notice
			// still stores the checked report layout.
			if (this.checkReportPivot.Checked)
			{
				this.NoticeOptions.DatabaseReportType = DatabaseReportType.Pivot;
			}
			else if (this.checkReportChart.Checked)
			{
				this.NoticeOptions.DatabaseReportType = DatabaseReportType.Chart;
			}
			else if (this.checkReportKpi.Checked)
			{
				this.NoticeOptions.DatabaseReportType = DatabaseReportType.Kpi;
			}
			else if (this.checkReportGrid.Checked)
			{
				this.NoticeOptions.DatabaseReportType = DatabaseReportType.Grid;
			}

			this.NoticeOptions.StartTime = this.timeEditStart.Time;

			// ActivitySelectedUsers is rebuilt only in the Selected branch. Choosing All leaves
			// the earlier list in place. Each entry is the checked item's ToString() text.
			if (this.checkAllUsers.Checked)
			{
				this.NoticeOptions.ActivityUsersToInclude = ActivityUsersToInclude.All;
			}
			else if (this.checkSelectedUsers.Checked)
			{
				this.NoticeOptions.ActivityUsersToInclude = ActivityUsersToInclude.Selected;
				this.NoticeOptions.ActivitySelectedUsers = new List<string>();
				foreach (object o in this.actsuserCheckedListBox_userList.CheckedItems)
				{
					this.NoticeOptions.ActivitySelectedUsers.Add(o.ToString());
				}
			}

			// Same pattern as the users: the type list is replaced only when Selected is checked.
			if (this.checkAllActivityTypes.Checked)
			{
				this.NoticeOptions.ActivityTypesToInclude = ActivityTypesToInclude.All;
			}
			else if (this.checkSelectedActivityTypes.Checked)
			{
				this.NoticeOptions.ActivityTypesToInclude = ActivityTypesToInclude.Selected;
				this.NoticeOptions.SelectedActivityTypes = new List<string>();
				foreach (object o in this.checkedListActivityTypes.CheckedItems)
				{
					this.NoticeOptions.SelectedActivityTypes.Add(o.ToString());
				}
			}

			if (this.checkTriggerEveryActivity.Checked)
			{
				this.NoticeOptions.ActivityTriggerType = ActivityTriggerType.EveryActivity;
			}
			else if (this.checkTriggerActivityCount.Checked)
			{
				this.NoticeOptions.ActivityTriggerType = ActivityTriggerType.ActivityCount;
				// Convert.ToInt32 parses the box text: "12" gives 12. Empty or non-numeric text
				// throws FormatException, and a value beyond Int32 throws OverflowException.
				this.NoticeOptions.ActivityTriggerCount = Convert.ToInt32(this.textActivityCount.Text);
			}

			if (this.checkSendToRecipients.Checked)
			{
				this.NoticeOptions.ActivitySendEmailTo = ActivitySendEmailTo.Recipients;
			}
			else if (this.checkSendToActivityUser.Checked)
			{
				this.NoticeOptions.ActivitySendEmailTo = ActivitySendEmailTo.ActivityUser;
			}
			else if (this.checkSendToBoth.Checked)
			{
				this.NoticeOptions.ActivitySendEmailTo = ActivitySendEmailTo.Both;
			}

			this.NoticeOptions.Name = this.textName.Text;
			this.NoticeOptions.Description = this.textDescription.Text;
			this.NoticeOptions.Enabled = this.toggleEnabled.IsOn;
			this.NoticeOptions.Subject = this.textSubject.Text;

			// Index 0 maps to Customer, 1 to Lead, 2 to Funnel. Any other index, including -1 for
			// no selection, leaves RecordType unchanged.
			if (this.comboRecordType.SelectedIndex == 0)
			{
				this.NoticeOptions.RecordType = RecordType.Customer;
			}
			else if (this.comboRecordType.SelectedIndex == 1)
			{
				this.NoticeOptions.RecordType = RecordType.Lead;
			}
			else if (this.comboRecordType.SelectedIndex == 2)
			{
				this.NoticeOptions.RecordType = RecordType.Funnel;
			}

			this.NoticeOptions.Recipients = this.textRecipients.Text;
			this.NoticeOptions.SendWhenEmpty = this.toggleSendWhenEmpty.IsOn;
			this.NoticeOptions.CcRecipients = this.textCc.Text;
			this.NoticeOptions.BccRecipients = this.textBcc.Text;
			this.NoticeOptions.Header = this.textHeader.Text;
			this.NoticeOptions.Footer = this.textFooter.Text;
			this.NoticeOptions.AttachReport = this.toggleAttachReport.IsOn;
			this.NoticeOptions.Interval = this.textInterval.Text;
			// The cast needs the combo's item order to match Frequency's underlying values, index
			// 0 to value 0 and so on.
			this.NoticeOptions.Frequency = (Frequency)this.comboFrequency.SelectedIndex;
			this.NoticeOptions.SendTime = this.textSendTime.Text;
			this.NoticeOptions.SkipWeekends = this.checkSkipWeekends.Checked;
			this.NoticeOptions.IncludeDetails = this.toggleIncludeDetails.IsOn;
			this.NoticeOptions.Filter = this.textFilter.Text;
			this.NoticeOptions.UseHtml = this.checkUseHtml.Checked;

			// Index 0 maps to Immediate, 1 to Hourly, 2 to Daily. Other indices keep the prior
			// value.
			if (this.radioTriggerTime.SelectedIndex == 0)
			{
				this.NoticeOptions.ActivityTriggerTimeType = ActivityTriggerTimeType.Immediate;
			}
			else if (this.radioTriggerTime.SelectedIndex == 1)
			{
				this.NoticeOptions.ActivityTriggerTimeType = ActivityTriggerTimeType.Hourly;
			}
			else if (this.radioTriggerTime.SelectedIndex == 2)
			{
				this.NoticeOptions.ActivityTriggerTimeType = ActivityTriggerTimeType.Daily;
			}

			this.NoticeOptions.ShowGroups = this.toggleShowGroups.IsOn;
			this.NoticeOptions.ShowCounts = this.toggleShowCounts.IsOn;
			this.NoticeOptions.ShowUsers = this.toggleShowUsers.IsOn;
			this.NoticeOptions.ShowDates = this.toggleShowDates.IsOn;
			this.NoticeOptions.ShowTotals = this.toggleShowTotals.IsOn;
			this.NoticeOptions.ShowAliases = this.toggleShowAliases.IsOn;
			this.NoticeOptions.HighPriority = this.checkHighPriority.Checked;
			this.NoticeOptions.ReplyTo = this.textReplyTo.Text;
			this.NoticeOptions.LimitedAccess = this.checkLimitedAccess.Checked;
			this.NoticeOptions.RunOnce = this.checkRunOnce.Checked;

			// The list is rebuilt from every item in the list box, selected or not. Because of the
			// "as" cast, an item of another type is added as null.
			this.NoticeOptions.LimitedAccessSettings = new List<LimitedAccessItem>();
			foreach (object o in this.listLimitedAccess.Items)
			{
				this.NoticeOptions.LimitedAccessSettings.Add(o as LimitedAccessItem);
			}

			this.NoticeOptions.DOWList = new List<string>();
			// Entries follow the SelectedIndices order. GetItemText stores each item's display
			// text rather than the item object.
			for (int i = 0; i < this.listDaysOfWeek.SelectedIndices.Count; i++)
			{
				string day = this.listDaysOfWeek.GetItemText(this.listDaysOfWeek.Items[this.listDaysOfWeek.SelectedIndices[i]]);
				this.NoticeOptions.DOWList.Add(day);
			}

			this.NoticeOptions.DOMList = new List<string>();
			for (int j = 0; j < this.listDaysOfMonth.SelectedIndices.Count; j++)
			{
				string dayOfMonth = this.listDaysOfMonth.GetItemText(this.listDaysOfMonth.Items[this.listDaysOfMonth.SelectedIndices[j]]);
				this.NoticeOptions.DOMList.Add(dayOfMonth);
			}

			this.NoticeOptions.ActivityFilter = this.textActivityFilter.Text;

			// The string is reset and then each checked value is appended with a trailing token.
			// Checked values "Name" and "City" give "NameSEPARATORCitySEPARATOR"; none checked
			// gives "". A null Value adds the token alone.
			this.NoticeOptions.Fields = "";
			foreach (CheckedListBoxItem item in this.checkedComboFields.Properties.Items)
			{
				if (item.CheckState == CheckState.Checked)
				{
					this.NoticeOptions.Fields += item.Value?.ToString() + "SEPARATOR";
				}
			}

			this.NoticeOptions.Columns = "";
			foreach (CheckedListBoxItem item in this.checkedComboColumns.Properties.Items)
			{
				if (item.CheckState == CheckState.Checked)
				{
					this.NoticeOptions.Columns += item.Value?.ToString() + "SEPARATOR";
				}
			}

			// The form's rdbNoticeSettings field is stored by assignment, with no conversion.
			this.NoticeOptions.RDBNoticeSettings = this.rdbNoticeSettings;
			this.NoticeOptions.ReportTitle = this.textReportTitle.Text;
			// An empty box keeps the earlier value; non-numeric text throws FormatException, like
			// the activity count.
			if (!string.IsNullOrEmpty(this.textMaxRows.Text))
			{
				this.NoticeOptions.MaxRows = Convert.ToInt32(this.textMaxRows.Text);
			}
			this.NoticeOptions.SortField = this.textSortField.Text;
			this.NoticeOptions.GroupField = this.textGroupField.Text;

			// UsesActivities is only ever set to true here, never cleared. Because this is an
			// else-if chain, NewRecord takes precedence. Only the Activity branch marks every
			// existing ActivitySetting as enabled.
			if (this.checkNewRecord.Checked)
			{
				this.NoticeOptions.UsesActivities = true;
			}
			else if (this.checkActivity.Checked)
			{
				this.NoticeOptions.UsesActivities = true;
				foreach (ActivitySetting activitySetting in this.NoticeOptions.ActivitySettings)
				{
					activitySetting.Enabled = true;
				}
			}

			// ChartOptions and KpiOptions are dereferenced without being created here, so they
			// must already exist on NoticeOptions. The view and legend chains follow the
			// first-checked-wins rule.
			if (this.checkViewBar.Checked)
			{
				this.NoticeOptions.ChartOptions.ViewType = ViewType.Bar;
			}
			else if (this.checkViewPie.Checked)
			{
				this.NoticeOptions.ChartOptions.ViewType = ViewType.Pie;
			}
			else if (this.checkViewLine.Checked)
			{
				this.NoticeOptions.ChartOptions.ViewType = ViewType.Line;
			}
			else if (this.checkViewFunnel.Checked)
			{
				this.NoticeOptions.ChartOptions.ViewType = ViewType.Funnel;
			}

			if (this.checkLegendBottom.Checked)
			{
				this.NoticeOptions.ChartOptions.LegendPosition = LegendPosition.Bottom;
			}
			else if (this.checkLegendRight.Checked)
			{
				this.NoticeOptions.ChartOptions.LegendPosition = LegendPosition.Right;
			}
			else if (this.checkLegendLeft.Checked)
			{
				this.NoticeOptions.ChartOptions.LegendPosition = LegendPosition.Left;
			}
			else if (this.checkLegendTop.Checked)
			{
				this.NoticeOptions.ChartOptions.LegendPosition = LegendPosition.Top;
			}

			this.NoticeOptions.ChartOptions.Title = this.textChartTitle.Text;
			this.NoticeOptions.ChartOptions.ArgumentField = this.textChartArgument.Text;
			// Like Frequency, this cast relies on the radio group's item order matching
			// ValueFunction's values.
			this.NoticeOptions.ChartOptions.ValueFunction = (ValueFunction)this.radioValueFunction.SelectedIndex;

			// KpiType is a two-way choice: anything other than Count becomes Value. Unlike the
			// other groups, it is always overwritten.
			if (this.checkKpiCount.Checked)
			{
				this.NoticeOptions.KpiOptions.KpiType = KpiType.Count;
			}
			else
			{
				this.NoticeOptions.KpiOptions.KpiType = KpiType.Value;
			}

			this.NoticeOptions.KpiOptions.Title = this.textKpiTitle.Text;
			this.NoticeOptions.KpiOptions.ValueField = this.textKpiField.Text;
			this.NoticeOptions.KpiOptions.Target = this.textKpiTarget.Text;

			// Indices 0 to 4 map to Sum, Average, Min, Max and Count in that order. Any other
			// index keeps the earlier SummaryFunction.
			if (this.radioSummaryFunction.SelectedIndex == 0)
			{
				this.NoticeOptions.KpiOptions.SummaryFunction = SummaryFunction.Sum;
			}
			else if (this.radioSummaryFunction.SelectedIndex == 1)
			{
				this.NoticeOptions.KpiOptions.SummaryFunction = SummaryFunction.Average;
			}
			else if (this.radioSummaryFunction.SelectedIndex == 2)
			{
				this.NoticeOptions.KpiOptions.SummaryFunction = SummaryFunction.Min;
			}
			else if (this.radioSummaryFunction.SelectedIndex == 3)
			{
				this.NoticeOptions.KpiOptions.SummaryFunction = SummaryFunction.Max;
			}
			else if (this.radioSummaryFunction.SelectedIndex == 4)
			{
				this.NoticeOptions.KpiOptions.SummaryFunction = SummaryFunction.Count;
			}

			// This is reached only if no conversion above threw, so OK means every value was
			// stored.
			this.DialogResult = DialogResult.OK;
		}
	}
}
