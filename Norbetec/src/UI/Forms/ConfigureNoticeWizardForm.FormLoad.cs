/*
 * Fills the notice wizard's controls when the form loads. It first resets the mapper and runs the
 * fill helpers. When IsLoading is set, it copies each saved NoticeOptions value into the matching
 * radio buttons, combos, checked lists, chart toggles and KPI editors. Otherwise it starts from a
 * new NoticeOptions. After that it refreshes control states and explorer views. _loadingForm stays
 * true for the whole sequence, and the finally block clears it and sets the rich edit control type
 * even when a step throws.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraSpellChecker;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db;
using Norbetec.Db.ADO.DAO;
using Norbetec.Localization;
using Norbetec.UI.Enums;
using EVLEVAN.Logging;
using ActivityTriggerTimeType = Norbetec.Config.Enums.ActivityTriggerTimeType;
using ActivityUsersToInclude = Norbetec.Config.Enums.ActivityUsersToInclude;
using ConditionType = Norbetec.Config.Enums.ConditionType;
using DatabaseReportType = Norbetec.Config.Enums.DatabaseReportType;
using LegendPosition = Norbetec.Config.Enums.LegendPosition;
using RDBReportActionType = Norbetec.Config.Enums.RDBReportActionType;
using ReportType = Norbetec.Config.Enums.RDBReportType;
using SummaryFunction = Norbetec.Config.Enums.SummaryFunction;
using ViewType = Norbetec.Config.Enums.ViewType;

#endregion

namespace Norbetec.UI.Forms
{
	public partial class ConfigureNoticeWizardForm : DevExpress.XtraBars.Ribbon.RibbonForm
	{
		#region Class Members


		#region Event Handlers

		private void ConfigureNoticeWizardForm_Load(object sender, EventArgs e)
		{
			RDBNoticeSetting currRDB;

			try
			{
				// Set before any control is touched and cleared only in the finally block, so the
				// flag covers every assignment below, including the ones made before an exception.
				_loadingForm = true;
				this.ResetMapper();

				// The fill helpers run before any saved values are applied. The matching loops
				// further down can only check items that already exist in the lists and combos.
				RefreshScreen();
				// Starts with an empty list so OrgsTable is never null for a new notice; when
				// loading, it is replaced by the saved QueryList.
				OrgsTable = new List<CriteriaObject>();
				bciOrgUnits.Checked = true;
				FillActionLogMsg();
				EformOrgFields();
				EformRecordFields();
				FillConditionType();
				EmailConfigOption();
				FillTabAccessFields();
				FormatFontBar();

				if (IsLoading)
				{
					OrgsTable = NoticeOptions.QueryList;

					// Each notice type checks exactly one radio button. A type with no case falls
					// to default and leaves the radio buttons as they were.
					switch (NoticeOptions.Type)
					{
						#region Database Report option

						case NoticeType.DatabaseReport:
							rdbDatabaseReport.Checked = true;
							break;

						#endregion
						#region Usage option

						case NoticeType.Usage:
							rdbUsage.Checked = true;
							break;

						#endregion
						#region Analytics option

						case NoticeType.Analytics:
							rdbAnalytics.Checked = true;
							break;

						#endregion
						#region KPIs option

						case NoticeType.KBI:
							rbtnKPIs.Checked = true;
							break;

						#endregion
						#region Notifications option

						case NoticeType.Notifications:
							rbtnNotifications.Checked = true;
							break;

						#endregion
						#region For User option

						case NoticeType.ForUser:
							rbtnForUser.Checked = true;
							break;

						#endregion
						#region At Risk option

						case NoticeType.AtRisk:
							rbtnAtRisk.Checked = true;
							break;

						#endregion
						#region Critical Events

						case NoticeType.CriticalEvents:
							rbtnCriticalEvents.Checked = true;
							break;

						#endregion
						#region VDE Events

						case NoticeType.VDE:
							rbtnVDE.Checked = true;
							break;
						#endregion

						case NoticeType.PersonalizedDB:
							rdbPersonalizedDB.Checked = true;
							break;

						default:
							break;
					}

					// Report type is restored the same way; any unmatched value leaves the
					// report-type radios untouched.
					switch (NoticeOptions.ReportType)
					{
						#region Standard type
						case DatabaseReportType.Standard:
							rdbStandard.Checked = true;
							break;
						#endregion
						#region Comment Email Type
						case DatabaseReportType.CommentEmail:
							rdbCommentEmail.Checked = true;
							break;
						#endregion
						#region KnowNote Type
						case DatabaseReportType.KnowNote:
							rbtnKnowNote.Checked = true;
							break;
						#endregion
						#region Personalized Type
						case DatabaseReportType.Personalized:
							rbtnPersonalizedAdvanced.Checked = true;
							break;
						#endregion
						default:
							break;
					}

					rbtnPersonalizeContent.Checked = NoticeOptions.PersonalizeContent;
					if (IsLoading)
					{
						// The literal strings must equal the combo's item texts for a selection to
						// result.
						switch (NoticeOptions.RecordType)
						{
							case RecordType.ContextOnly:
								cbxRecTypes.Text = "Context Only";
								break;
							case RecordType.NewAndUpdated:
								cbxRecTypes.Text = "New & Updated";
								break;
							case RecordType.UpdatedOnly:
								cbxRecTypes.Text = "Updated Only";
								break;

							default:
								break;
						}

						// Reads back the combo's selected item instead of the enum. The compare
						// field is restored only when the text set above resolved to the "Updated
						// Only" item.
						if (Convert.ToString(cbxRecTypes.SelectedItem) == "Updated Only")
						{
							cbxCompareField.Text = NoticeOptions.RecUpdateSelectType;
						}

						#region User Options

						switch (NoticeOptions.ActivityUsersToInclude)
						{
							case ActivityUsersToInclude.AllUsers:
								rbtnAllUsers.Checked = true;
								break;

							// The list is unchecked first so only the saved users end up checked.
							// Each saved name is compared against every item's string, so a name
							// with no matching item is ignored and duplicate names just check the
							// same item again.
							case ActivityUsersToInclude.Specific:
								rbtnSpecificUsers.Checked = true;
								lbTheseUsers.UnCheckAll();
								foreach (string specUser in NoticeOptions.ActivitySelectedUsers)
								{
									for (int i = 0; i < lbTheseUsers.Items.Count; i++)
									{
										if (specUser == lbTheseUsers.Items[i].ToString())
										{
											lbTheseUsers.SetItemChecked(i, true);
										}
									}
								}
								break;

							default:
								break;
						}

						#endregion


						#region Activity Type Options
						switch (NoticeOptions.ActivityTypesToInclude)
						{
							case ActivityTypesToInclude.AllTypes:
								rbtnAllActivityTypes.Checked = true;
								break;
							// Same pattern as the specific-users case: clear all, then check each
							// item whose text equals a saved activity type.
							case ActivityTypesToInclude.Specific:
								rbtnSpecificActivityTypes.Checked = true;
								lbActivityTypes.UnCheckAll();
								foreach (string activityType in NoticeOptions.SelectedActivityTypes)
								{
									for (int i = 0; i < lbActivityTypes.Items.Count; i++)
									{
										if (activityType == lbActivityTypes.Items[i].ToString())
										{
											lbActivityTypes.SetItemChecked(i, true);
										}
									}
								}
								break;

							default:
								break;
						}
						#endregion


						#region Activity  Date Triggers
						switch (NoticeOptions.ActivityDateTriggerType)
						{
							// An undefined trigger type maps to the "from activity" option. Only
							// the Date type also restores a stored date into ckeFromDate.
							case ActivityTriggerType.Undefined:
								rbtnFromActivity.Checked = true;
								break;
							case ActivityTriggerType.Date:
								rbtnFromDate.Checked = true;
								ckeFromDate.EditValue = NoticeOptions.FromActivityDate;
								break;
							default:
								break;
						}
						#endregion

						#region Email Notice to
						// Email Notice to
						switch (NoticeOptions.ActivitySendEmailTo)
						{
							case ActivitySendEmailTo.TriggerUser:
								rbtnTriggerUser.Checked = true;
								break;
							case ActivitySendEmailTo.Administrators:
								rbtnActAdmins.Checked = true;
								break;
							case ActivitySendEmailTo.AssignedUser:
								rbtnAssignedUser.Checked = true;
								break;

							default:
								break;
						}
						#endregion

						#region Trigger Hours Setting
						// The indexes 0, 1 and 2 follow the item order of rgTriggerHours, so
						// Before, After and AtSaveTime must stay in that order in the radio group.
						switch (NoticeOptions.TriggerHoursType)
						{
							case ActivityTriggerTimeType.Before:
								rgTriggerHours.SelectedIndex = 0;
								break;
							case ActivityTriggerTimeType.After:
								rgTriggerHours.SelectedIndex = 1;
								break;
							case ActivityTriggerTimeType.AtSaveTime:
								rgTriggerHours.SelectedIndex = 2;
								break;

							default:
								break;
						}
						#endregion

						#region KPI settings
						// Only for KPI notices, each saved setting is matched by RowDatabase
						// against the in-memory _rdbNoticeSettings, and its report and action
						// types are copied onto the first match. Saved entries with no match are
						// skipped.
						if (rbtnKPIs.Checked)
						{
							foreach (RDBNoticeSetting rdb in NoticeOptions.RDBNoticeSettings)
							{
								currRDB = _rdbNoticeSettings.Where(x => x.RowDatabase == rdb.RowDatabase).FirstOrDefault();
								if (currRDB != null)
								{
									currRDB.ReportType = rdb.ReportType;
									currRDB.ActionType = rdb.ActionType;
								}
							}

						}
						#endregion
						// These assignments copy scalar options straight onto their editors, with
						// no lookup or validation.
						cbxCompareToDate.Text = NoticeOptions.RDBRecTriggerField;
						cbxRecField.Text = NoticeOptions.RecFieldSelect;
						ckeRecValues.Checked = NoticeOptions.RecFieldValueSelect;
						cbxDollarField.Text = NoticeOptions.KpiDollarValueField;
						ckeDateRange.Checked = NoticeOptions.KpiTimeFrameSelect;
						cbxSortField.Text = NoticeOptions.KpiSortField;
						rtxtComment.Text = NoticeOptions.KpiCommentsBoxText;
						cbxEvent.Text = NoticeOptions.EventType;
						cbxTimeFrame.Text = NoticeOptions.TimeFrame;
						ckeOccurDates.Checked = NoticeOptions.FilterOccurenceDates;
						cbxRankField.Text = NoticeOptions.RankField;
						// The enum is cast to an index, so its numeric values must line up with
						// the combo's item order; a value of 1 selects the second item.
						cbxRankOrder.SelectedIndex = (int)NoticeOptions.RankOrder;
						ckeMovingAverage.Checked = NoticeOptions.IsMovingAverage;
						cbxPhaseField.Text = NoticeOptions.PhaseField;
						ckeResultSummary.Checked = NoticeOptions.ResultSummary;
						txtVDEComments.Text = NoticeOptions.ResultCommentsTip;
						// NumberToDisplay is shown as text; the text box holds no number type of
						// its own.
						txtADLimit.Text = NoticeOptions.NumberToDisplay.ToString();
						rtxtBarsComment.Text = NoticeOptions.BarsCommentsBoxText;
						cbxAlertPhase.Text = NoticeOptions.NotificationPhaseField;
						cbxAlertStatus.Text = NoticeOptions.NotificationStatusField;
						ckeShowProgress.Checked = NoticeOptions.ShowProgress;
						ckeShowTotals.Checked = NoticeOptions.ShowTotals;
						bciShowGrid.Checked = NoticeOptions.ShowGrid;
						cbxNotificationEvent.Text = NoticeOptions.Event;
						txtNotificationMessage.Text = NoticeOptions.NotificationMessage;
						bciShowLabels.Checked = NoticeOptions.ShowLabels;
						bciShowLegend.Checked = NoticeOptions.ShowLegend;
						ckeAttachExcel.Checked = NoticeOptions.AttachExcel;
						ckeAttachPdf.Checked = NoticeOptions.AttachPdf;

						// Cleared before adding so items left from earlier state are not
						// duplicated alongside the saved limited-access entries.
						lbLimitedAccess.Items.Clear();
						foreach (LimitedAccessItem accessItem in NoticeOptions.LimitedAccessSettings)
						{
							lbLimitedAccess.Items.Add(accessItem);
						}

						#region Chart settings
						// Each toggle is set from an equality test. When ViewType is one of the
						// four listed, exactly one chart toggle ends up checked; any other value
						// leaves all four unchecked. The legend toggles follow the same rule.
						bciBarChart.Checked = NoticeOptions.ChartSettings.ViewType == ViewType.Bar;
						bciPieChart.Checked = NoticeOptions.ChartSettings.ViewType == ViewType.Pie;
						bciLineChart.Checked = NoticeOptions.ChartSettings.ViewType == ViewType.Line;
						bciFunnelChart.Checked = NoticeOptions.ChartSettings.ViewType == ViewType.Funnel;
						bciLegendRight.Checked = NoticeOptions.ChartSettings.LegendPosition == LegendPosition.Right;
						bciLegendBottom.Checked = NoticeOptions.ChartSettings.LegendPosition == LegendPosition.Bottom;
						bciLegendTop.Checked = NoticeOptions.ChartSettings.LegendPosition == LegendPosition.Top;
						bciLegendLeft.Checked = NoticeOptions.ChartSettings.LegendPosition == LegendPosition.Left;
						txtChartTitle.Text = NoticeOptions.ChartSettings.Title;
						txtChartAxisTitle.Text = NoticeOptions.ChartSettings.AxisTitle;
						// Like the rank order, the palette enum value is used directly as the
						// radio group index.
						rgChartPalette.SelectedIndex = (int)NoticeOptions.ChartSettings.Palette;
						#endregion

						#region KPI options
						bciKpiCount.Checked = NoticeOptions.KpiSettings.KpiType == KpiType.Count;
						bciKpiValue.Checked = NoticeOptions.KpiSettings.KpiType == KpiType.Value;
						cbxKpiField.Text = NoticeOptions.KpiSettings.Field;
						cbxKpiGroupField.Text = NoticeOptions.KpiSettings.GroupField;
						txtKpiTitle.Text = NoticeOptions.KpiSettings.Title;

						// Maps the summary function to indexes 0 to 4 in the order Sum, Min, Max,
						// Count, Average. Any other value leaves the current selection.
						switch (NoticeOptions.KpiSettings.SummaryFunction)
						{
							case SummaryFunction.Sum:
								rgSummaryFunction.SelectedIndex = 0;
								break;
							case SummaryFunction.Min:
								rgSummaryFunction.SelectedIndex = 1;
								break;
							case SummaryFunction.Max:
								rgSummaryFunction.SelectedIndex = 2;
								break;
							case SummaryFunction.Count:
								rgSummaryFunction.SelectedIndex = 3;
								break;
							case SummaryFunction.Average:
								rgSummaryFunction.SelectedIndex = 4;
								break;

							default:
								break;
						}
						#endregion

						// When none of the three field flags is set, the default fields option is
						// checked, so a loaded notice always has at least one field-set option on.
						if (!NoticeOptions.UseDefaultFields && !NoticeOptions.UseFields1 && !NoticeOptions.UseFields2)
						{
							ckeDefaultFields.Checked = true;
						}
						else
						{
							ckeDefaultFields.Checked = NoticeOptions.UseDefaultFields;
							ckeFields1.Checked = NoticeOptions.UseFields1;
							ckeFields2.Checked = NoticeOptions.UseFields2;

							// Fields1 is a comma-separated list of item values. For example,
							// "Name,Date" checks the clb1 items whose values are exactly "Name"
							// and "Date". _fields is null when Fields1 is null, which the check
							// below guards.
							var _fields = NoticeOptions.Fields1?.Split(',').ToList();

							if (NoticeOptions.Fields1 != null)
							{
								foreach (CheckedListBoxItem item in clb1.Properties.Items)
								{
									if (!_fields.Contains(item.Value.ToString())) continue;
									item.CheckState = CheckState.Checked;
								}
							}
							// Fields2 is handled the same way against clb2. Each segment must
							// equal an item value exactly to match.
							if (NoticeOptions.Fields2 != null)
							{
								var _fields2 = NoticeOptions.Fields2.Split(',').ToList();
								foreach (CheckedListBoxItem item in clb2.Properties.Items)
								{
									if (!_fields2.Contains(item.Value.ToString())) continue;
									item.CheckState = CheckState.Checked;
								}
							}
						}

						// An empty or missing status field falls back to the first item of
						// cbxAlertStatus.
						if (string.IsNullOrEmpty(NoticeOptions.NotificationStatusField))
						{
							cbxAlertStatus.SelectedIndex = 0;
						}

						// Days of the week are matched on each item's stored value from
						// GetItemValue, not on its display text.
						foreach (string option in NoticeOptions.DOWList)
						{
							int i = 0;
							while (i < cbDaysOfWeek.Items.Count)
							{
								var _dateValue = (string)cbDaysOfWeek.GetItemValue(cbDaysOfWeek.Items[i]);

								if (option == _dateValue)
								{
									cbDaysOfWeek.SetItemChecked(i, true);
								}

								i += 1;
							}
						}

						// Days of the month are located by FindString on the item text and then
						// checked.
						foreach (string option in NoticeOptions.DOMList)
						{
							cbDaysOfMonth.SetItemChecked(cbDaysOfMonth.FindString(option), true);
						}
					}
					else
					{
						// Starts a fresh NoticeOptions and checks the default fields option so a
						// field set is chosen.
						NoticeOptions = new NoticeOptions();
						ckeDefaultFields.Checked = true;
					}
				}
				else
				{
					// A new notice gets fresh options and the first record type preselected.
					NoticeOptions = new NoticeOptions();
					cbxRecTypes.SelectedIndex = 0;
				}

				// Runs after all values are in place, so the enabled and visible states reflect
				// the loaded or default options.
				UpdateControlStates();
				LoadExplorerViews();
				SetViewPicture();
				LoadExplorer();
			}
			catch (Exception ex)
			{
				// Any exception stops the remaining load steps and shows only its message. The
				// finally block still runs.
				XtraMessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// Always runs, whether or not the load completed, and only then is the loading
				// flag cleared.
				SetRichEditControlType();
				_loadingForm = false;
			}
		}

		#endregion

		#endregion
	}
}
