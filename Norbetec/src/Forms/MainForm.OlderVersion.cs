/*
 * Shows the configured notices in a grid and lets the user add, edit, duplicate, reorder, delete
 * and run them, edit e-mail options and settings, and start or stop a Windows service. Each notice
 * is held twice: as a NoticeOptions entry in ConfigManager.Instance.Settings.Notices and as a
 * twelve-column row in dsNotices.Notices. The two copies are matched by the Name value, and every
 * method that builds a row fills the columns in the same order. The ribbon buttons and the per-row
 * cell buttons call the same helpers, which act on the focused row of gvNotices. On Load the form
 * sets its captions, ribbon widths, the button column and the grid data, in that order; Shown then
 * checks the API version.
 */
using Norbetec.Components;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db;
using Norbetec.Db.Enums;
using Norbetec.Forms;
using Norbetec.Localization;
using Norbetec.UI;
using Norbetec.Common;
using Norbetec.Mail;
using Norbetec.UI.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Data;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using Version = System.Version;

namespace Norbetec.Forms
{
	public partial class MainForm : RibbonForm
	{
		#region Form Events

		/// <summary>
		/// Perform tasks on the form load.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			// Captions come first so the column captions exist before AddGridColumns adds gColName
			// and before LoadGridNotices fills the grid.
			LoadStrings();
			InitRibbon();
			AddGridColumns();
			AddViewEvents();
			LoadGridNotices();
			// The icon follows the fore colour of gServiceStatus: green picks PlayCircled_33109
			// and any other colour picks Pause2Circled_33112. StopAndStartServices sets that
			// colour later.
			this.sbtnService.ImageOptions.SvgImage =
					gServiceStatus.ForeColor == Color.Green ?
					Properties.Resources.PlayCircled_33109 : Properties.Resources.Pause2Circled_33112;
		}

		private void MainForm_Shown(object sender, EventArgs e)
		{
			// Version.Parse throws if the returned text is not a dotted version, and nothing in
			// this handler catches that. The comparison works part by part as numbers, so a
			// reported 3.10 counts as higher than 3.9.
			var api = ActManager.Instance.GetApiVersion();
			if (Version.Parse(api) < ProgramHelper.MinimumApiVersion)
			{
				// This only warns; the form stays open and usable below the minimum version.
				XtraMessageBox.Show(Strings.MainForm_MainForm_Shown_The_version_of_Act__Api_you_are_using_is_not_supported_by_this_version_of_Norbetec__Some_features_may_not_work_correctly__Please_upgrade_to_a_newer_version_of_Act__Api_,
					Strings.MESSAGEBOX_MSG_CAPTION_InvalidActApiVersion, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancel is set to false with no prompt, so unsaved in-memory changes to the notice
			// list do not block closing.
			e.Cancel = false;
		}

		#endregion Form Events

		#region "View" Tab

		#region "Grid Notices"

		/// <summary>
		/// The toolbar handlers below and the gbtn handlers wired in AddGridColumns lead to the
		/// same helpers, so both act on whichever row gvNotices has focused.
		/// </summary>
		private void sbtnNoticeAdd_Click(object sender, EventArgs e)
		{
			AddNotice();
		}

		private void sbtnNoticeEdit_Click(object sender, EventArgs e)
		{
			EditNotice();
		}

		private void sbtnNoticeDuplicate_Click(object sender, EventArgs e)
		{
			DuplicateNotice();
		}

		private void sbtnNoticeMoveUp_Click(object sender, EventArgs e)
		{
			// Moving a row reorders both the grid table and the settings list through
			// SwitchDatabaseRows.
			MoveArrayUp(gvNotices);
		}

		private void sbtnNoticeMoveDown_Click(object sender, EventArgs e)
		{
			MoveArrayDown(gvNotices);
		}

		private void sbtnNoticeDelete_Click(object sender, EventArgs e)
		{
			DeleteNotice();
		}

		private void sbtnNoticeRun_Click(object sender, EventArgs e)
		{
			RunNotice();
		}

		#endregion "Grid Notices"

		#endregion "View" Tab

		#region "Edit" Tab

		private void sbtnEmailTemplates_Click(object sender, EventArgs e)
		{
			// The dialog is handed the current EmailOptions and works on it; the result is only
			// written back when the dialog returns OK.
			EmailOptionsForm EmailOptionsf = new EmailOptionsForm();
			EmailOptionsf.EmailOptions = Config.EmailOptions;
			if (EmailOptionsf.ShowDialog() == DialogResult.OK)
			{
				// The new options are assigned before the save is tried. If Save throws, the
				// message is shown but Config in memory keeps the new options.
				Config.EmailOptions = EmailOptionsf.EmailOptions;
				try
				{
					ConfigManager.Instance.Save(Config);
				}
				catch (Exception ex)
				{
					XtraMessageBox.Show(ex.Message, Strings.MESSAGEBOX_MSG_CAPTION_Norbetec_Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		#endregion "Edit" Tab

		#region "Functions"

		private void LoadStrings()
		{
			// The window title is fixed text and is not taken from Strings like the other
			// captions.
			this.Text = "Norbetec";
			// Only the first button of repTemplate gets a caption, shown in upper case.
			repTemplate.Buttons[0].Caption = Strings.MainForm_LoadStrings_Template_Editor.ToUpper();
			this.tabView.Text = Strings.CAPTION_Ribbon_View;
			this.tabEdit.Text = Strings.CAPTION_Ribbon_Edit;
			this.pageNotices.Text = Strings.CAPTION_NOTICES;
			this.pageMailMerge.Text = Strings.CAPTION_MAILMERGE;
			this.tbgEdit.Text = Strings.CAPTION_Edit;
			this.tbgEdit.Text = Strings.CAPTION_Edit;
			this.sbtnEmailTemplates.Text = Strings.MainForm_LoadStrings_Email_Options;
			this.sbtnSettings.Text = Strings.MainForm_LoadStrings_Settings;
			this.sbtnAbout.Text = Strings.MainForm_LoadStrings_About;
			this.tbgService.Text = Strings.MainForm_LoadStrings_Service;
			this.tbgService.Text = Strings.MainForm_LoadStrings_Service;
			this.sbtnStartService.Text = Strings.CAPTION_START;
			this.sbtnStopService.Text = Strings.CAPTION_STOP;
			this.gColTemplate.Caption = Strings.CAPTION_TEMPLATE;
			this.gColType.Caption = Strings.CAPTION_TYPE;
			this.gColDescription.Caption = Strings.CAPTION_DESCRIPTION;
			this.gColForeignCustomerNumbers.Caption = Strings.CAPTION_FOREIGN_CUSTOMER_NUMBERS;
			this.gColRecipient.Caption = Strings.CAPTION_RECIPIENT;
			this.gColOutputFile.Caption = Strings.CAPTION_OUTPUT_FILE;
			this.gColEnabled.Caption = Strings.CAPTION_ENABLED;
			this.gcolLastRun.Caption = Strings.CAPTION_LAST_RUN;
			this.gcolException.Caption = Strings.CAPTION_EXCEPTION;
			this.gColStopProcessing.Caption = Strings.CAPTION_STOP_PROCESSING;
			this.gColToFile.Caption = Strings.CAPTION_TO_FILE;
			this.gColFileName.Caption = Strings.CAPTION_FILENAME;
		}

		private void InitRibbon()
		{
			// All three service buttons share one width constant so they line up in the ribbon
			// group.
			sbtnService.Width = ProgramHelper.MAIN_FRM_RIBBON_BTN_SIZE;
			sbtnStartService.Width = ProgramHelper.MAIN_FRM_RIBBON_BTN_SIZE;
			sbtnStopService.Width = ProgramHelper.MAIN_FRM_RIBBON_BTN_SIZE;
		}

		private void AddGridColumns()
		{
			// One repository editor carries six buttons (edit, duplicate, move up, move down,
			// delete, run) and becomes the in-cell editor of gColName. HideTextEditor makes the
			// cell show only the buttons.
			RepositoryItemButtonEdit grepEdit = new RepositoryItemButtonEdit();
			// A new RepositoryItemButtonEdit comes with a default button; clearing it leaves only
			// the six added below.
			grepEdit.Buttons.Clear();

			grepEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			DevExpress.XtraEditors.Controls.EditorButton btn = new DevExpress.XtraEditors.Controls.EditorButton();

			// Edit Button -> used in editable grids where clicking the button opens up a new form for editing.
			btn.Caption = Strings.MainForm_AddGridColumns_Edit_Notice;
			btn.ToolTip = Strings.MainForm_AddGridColumns_Edit_Notice;
			btn.ImageOptions.SvgImage = Properties.Resources.EditContacts_268677;
			btn.ImageOptions.SvgImageSize = new Size(16, 16);
			// The handler calls EditNotice, the same method the ribbon Edit button uses.
			btn.Click += gbtnEditTemplate_Click;
			grepEdit.Buttons.Add(btn);

			// Duplicate Button
			btn = new DevExpress.XtraEditors.Controls.EditorButton();
			btn.Caption = Strings.MainForm_AddGridColumns_Duplicate_Notice;
			btn.ToolTip = Strings.MainForm_AddGridColumns_Duplicate_Notice;
			btn.ImageOptions.SvgImage = Properties.Resources.duplicate;
			btn.ImageOptions.SvgImageSize = new Size(16, 16);
			btn.Click += gbtnDuplicateItem_Click;
			grepEdit.Buttons.Add(btn);

			// Move Up Button
			btn = new DevExpress.XtraEditors.Controls.EditorButton();
			btn.Caption = Strings.MainForm_AddGridColumns_Move_Up;
			btn.ToolTip = Strings.MainForm_AddGridColumns_Move_Up;
			btn.ImageOptions.SvgImage = Properties.Resources.MoveUp_268717;
			btn.ImageOptions.SvgImageSize = new Size(16, 16);
			btn.Click += gbtnMoveItemUp_Click;
			grepEdit.Buttons.Add(btn);

			// Move Down Button
			btn = new DevExpress.XtraEditors.Controls.EditorButton();
			btn.Caption = Strings.MainForm_AddGridColumns_Move_Down;
			btn.ToolTip = Strings.MainForm_AddGridColumns_Move_Down;
			btn.ImageOptions.SvgImage = Properties.Resources.MoveDown_268716;
			btn.ImageOptions.SvgImageSize = new Size(16, 16);
			btn.Click += gbtnMoveItemDown_Click;
			grepEdit.Buttons.Add(btn);

			// Delete Button
			btn = new DevExpress.XtraEditors.Controls.EditorButton();
			btn.Caption = Strings.MainForm_AddGridColumns_Delete_Notice;
			btn.ToolTip = Strings.MainForm_AddGridColumns_Delete_Notice;
			btn.ImageOptions.SvgImage = Properties.Resources.DeleteTable_267938;
			btn.ImageOptions.SvgImageSize = new Size(16, 16);
			btn.Click += gbtnRemove_Click;
			grepEdit.Buttons.Add(btn);

			// Run Button
			btn = new DevExpress.XtraEditors.Controls.EditorButton();
			btn.Caption = Strings.MainForm_AddGridColumns_Run_Notice;
			btn.ToolTip = Strings.MainForm_AddGridColumns_Run_Notice;
			btn.ImageOptions.SvgImage = Properties.Resources.setup;
			btn.ImageOptions.SvgImageSize = new Size(16, 16);
			btn.Click += gbtnRun_Click;
			grepEdit.Buttons.Add(btn);

			// The width will be the image width + the padding.  A bit of space is left for scaling
			int width = (int)btn.ImageOptions.SvgImageSize.Width + grepEdit.Buttons.Count * (int)System.Windows.Forms.SystemInformation.Border3DSize.Width;
			// Every button gets the same computed width, so the column width below is an exact
			// multiple of it.
			for (int i = 0; i < grepEdit.Buttons.Count; i++)
			{
				grepEdit.Buttons[i].Width = width;
			}

			// assign the button edit control to the name column
			this.gColName.ColumnEdit = grepEdit;

			// add the buttons to the grid
			gvNotices.Columns.Add(this.gColName);

			// Adjust the widths
			this.gColName.Width = width * grepEdit.Buttons.Count;
			// The column width is set to width times the button count just above. MinWidth 0
			// removes the grid's lower bound on that column.
			this.gColName.MinWidth = 0;
			// ShowAlways draws the buttons on every row, not only on the focused or hovered cell.
			this.gColName.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
		}

		/// <summary>
		/// Hook up the events of the notices grid.
		/// </summary>
		private void AddViewEvents()
		{
			// Only the double-click event is hooked here; the cell buttons got their click
			// handlers in AddGridColumns.
			this.gvNotices.DoubleClick += gvNotices_DoubleClick;
		}

		/// <summary>
		/// Load the Notices into the grid.
		/// </summary>
		private void LoadGridNotices()
		{
			try
			{
				// Gathers one line per skipped notice, so all problems are reported in a single
				// message box after the loop.
				var errors = string.Empty;

				foreach (var option in Config.Notices)
				{
					// Only CustomNotice entries become grid rows. Other types are switched off and
					// left out of the grid but stay in Config.Notices, so grid positions and list
					// positions differ when any are skipped.
					if (option.NoticeType != NoticeType.CustomNotice)
					{
						option.NoticeEnabled = false;
						errors += $"{option.Name} can't be loaded because it is outdated. Please rebuild this notification using the wizard. \n";
					}
					else
					{
						// The enabled flag is recomputed on every load from whether the notice
						// file exists. A notice whose file is missing shows as disabled even if it
						// was saved as enabled.
						option.NoticeEnabled = File.Exists(option.NoticeFilePath);
						// The column order is name, type name, description, foreign customer
						// numbers, recipient, output file, enabled, last run, last exception, stop
						// processing, to file, file name. AddNotice, EditNotice, DuplicateNotice
						// and SwitchDatabaseRows all use indexes 0 to 11 in this order.
						dsNotices.Notices.Rows.Add(new object[] { option.Name, option.GetNoticeTypeName(), option.Description, option.ForeignCustomerNumbers, option.RecipientSource, option.OutputFile, option.NoticeEnabled, option.LastRun, option.LastException, option.StopProcessingWhenFound, option.ToFile, option.FileName });
					}
				}

				//Make the Data Source the New Created DataSource and refresh the Databases.
				bSrcNotices.DataSource = dsNotices;
				// Focus goes to the first row so the Edit, Duplicate and Delete buttons have a row
				// to act on right after loading.
				gvNotices.FocusedRowHandle = 0;
				gCtrlNotices.DataSource = bSrcNotices;
				// The outdated-notice message appears only when at least one entry was skipped.
				if (!string.IsNullOrEmpty(errors))
				{
					XtraMessageBox.Show($"{errors}", "Norbetec Outdated Notices");
				}
			}
			catch (Exception ex)
			{
				// Any failure in the loop stops it; rows added before the failure stay in
				// dsNotices.
				XtraMessageBox.Show(ex.Message, Strings.MESSAGEBOX_MSG_CAPTION_Norbetec_Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		#endregion Functions

		#region "Notification's Edits"

		private void gbtnEditTemplate_Click(object sender, EventArgs e)
		{
			EditNotice();
		}

		private void gbtnDuplicateItem_Click(object sender, EventArgs e)
		{
			DuplicateNotice();
		}

		private void gbtnMoveItemUp_Click(object sender, EventArgs e)
		{
			MoveArrayUp(gvNotices);
		}

		private void gbtnMoveItemDown_Click(object sender, EventArgs e)
		{
			MoveArrayDown(gvNotices);
		}

		private void gbtnRemove_Click(object sender, EventArgs e)
		{
			DeleteNotice();
		}

		private void gbtnRun_Click(object sender, EventArgs e)
		{
			RunNotice();
		}

		#endregion "Notification's Edits"

		#region "Notifications Sorting"

		private void MoveArrayUp(GridView temp)
		{
			int SelectedIndex = GetSelectedIndex(temp);

			// Example: a selected index of 3 swaps with 2; at index 0 there is no row above, and
			// nothing changes.
			if (SelectedIndex - 1 >= 0)
			{
				SwitchDatabaseRows(SelectedIndex, SelectedIndex - 1);
			}
			else
			{
				return;
			}
		}

		private void MoveArrayDown(GridView temp)
		{
			int SelectedIndex = GetSelectedIndex(temp);

			// The last row has no row below it to swap with.
			if (SelectedIndex < temp.DataRowCount - 1)
			{
				SwitchDatabaseRows(SelectedIndex, SelectedIndex + 1);
			}
			else
			{
				return;
			}
		}

		#endregion "Notifications Sorting"

		#region "dsNotices Additions, Updates & Deletions"

		private void AddNotice()
		{
			try
			{
				// The wizard starts from an empty NoticeOptions and uses the e-mail options and
				// the templates folder as defaults.
				ConfigureNoticeWizardForm form = new ConfigureNoticeWizardForm();
				form.NoticeOptions = new NoticeOptions();
				form.GeneralSettings = Config.EmailOptions;
				form.InitialDirectory = ActManager.Instance.GetTemplatesFolder();
				form.NoticeOptions = new NoticeOptions();
				if (form.ShowDialog() == DialogResult.OK)
				{
					//Add the workflow automation if it all went OK
					if (form.NoticeOptions.NoticeEnabled && !File.Exists(form.NoticeOptions.NoticeFilePath))
					{
						// CreateProcess runs only for an enabled notice whose file is not on disk
						// yet, so an existing notice file is not recreated.
						ActManager.Instance.CreateProcess(form.NoticeOptions);
					}

					//And Display it
					DataRow row = dsNotices.Notices.NewRow();
					// The same column order as LoadGridNotices, so the new row lines up with the
					// loaded ones.
					row[0] = form.NoticeOptions.Name;
					row[1] = form.NoticeOptions.GetNoticeTypeName();
					row[2] = form.NoticeOptions.Description;
					row[3] = form.NoticeOptions.ForeignCustomerNumbers;
					row[4] = form.NoticeOptions.RecipientSource;
					row[5] = form.NoticeOptions.OutputFile;
					row[6] = form.NoticeOptions.NoticeEnabled;
					row[7] = form.NoticeOptions.LastRun;
					row[8] = form.NoticeOptions.LastException;
					row[9] = form.NoticeOptions.StopProcessingWhenFound;
					row[10] = form.NoticeOptions.ToFile;
					row[11] = form.NoticeOptions.FileName;
					// The row is appended to the end of the table, and the options are appended to
					// the end of the settings list next. This method does not call Save, so the
					// new notice exists only in memory until something else saves.
					dsNotices.Notices.Rows.Add(row);

					//and to the settings
					ConfigManager.Instance.Settings.Notices.Add(form.NoticeOptions);
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Strings.MESSAGEBOX_MSG_CAPTION_Norbetec_Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void EditNotice()
		{
			// A negative handle means no data row is focused, and the edit is skipped.
			int selectedIndex = gvNotices.FocusedRowHandle;

			if (selectedIndex >= 0)
			{
				// The view handle is turned into a data-table index, so the right row is found
				// even when the grid is sorted or filtered.
				int dsNoticesIndex = gvNotices.GetDataSourceRowIndex(selectedIndex);
				DataRow keyRow = dsNotices.Notices.Rows[dsNoticesIndex];
				// Notices are matched to settings by name. FindIndex returns -1 when no entry has
				// this name, and then there is nothing to edit.
				string name = keyRow[ProgramHelper.MAIN_NOTICE_TABLE_COL_NAME].ToString();
				Settings settings = ConfigManager.Instance.Settings;

				var index = settings.Notices.FindIndex(delegate (NoticeOptions option) { return option.Name == name; });
				if (index == -1)
				{
					return;
				}

				//Show the Wizard form.
				ConfigureNoticeWizardForm form = new ConfigureNoticeWizardForm();
				// The wizard gets a copy, so a cancelled dialog leaves the stored entry unchanged.
				form.NoticeOptions = settings.Notices[index].CopyObject();
				form.GeneralSettings = Config.EmailOptions;
				form.InitialDirectory = ActManager.Instance.GetTemplatesFolder();
				// IsLoading tells the wizard it opens an existing notice, unlike AddNotice, which
				// leaves it unset.
				form.IsLoading = true;
				if (form.ShowDialog() == DialogResult.OK)
				{
					//or if it went OK replace the notifier.
					if (form.NoticeOptions.NoticeEnabled && !File.Exists(form.NoticeOptions.NoticeFilePath))
					{
						ActManager.Instance.CreateProcess(form.NoticeOptions);
					}

					//display it
					DataRow row = dsNotices.Notices.Rows[dsNoticesIndex];
					// Column 4, the recipient, is skipped here and set below according to
					// SendReportToEmail.
					row[0] = form.NoticeOptions.Name;
					row[1] = form.NoticeOptions.GetNoticeTypeName();
					row[2] = form.NoticeOptions.Description;
					row[3] = form.NoticeOptions.ForeignCustomerNumbers;

					row[5] = form.NoticeOptions.OutputFile;
					row[6] = form.NoticeOptions.NoticeEnabled;
					row[7] = form.NoticeOptions.LastRun;
					row[8] = form.NoticeOptions.LastException;
					row[9] = form.NoticeOptions.StopProcessingWhenFound;
					row[10] = form.NoticeOptions.ToFile;
					row[11] = form.NoticeOptions.FileName;

					if (form.NoticeOptions.SendReportToEmail)
					{
						// Looks up the current Windows user in the domain by account name and
						// shows that user's e-mail as the recipient. This needs the machine to be
						// joined to a domain. A user not found there leaves the recipient empty.
						UserPrincipal user = UserPrincipal.FindByIdentity(new PrincipalContext(ContextType.Domain, Environment.UserDomainName), IdentityType.SamAccountName, Environment.UserName);
						row[4] = user?.EmailAddress;
					}
					else
					{
						row[4] = form.NoticeOptions.RecipientSource;
					}

					// The same DataRow is taken out and put back at its old index, so the grid
					// shows the new values at the same position.
					dsNotices.Notices.Rows.RemoveAt(dsNoticesIndex);
					dsNotices.Notices.Rows.InsertAt(row, dsNoticesIndex);

					//replace the settings
					index = settings.Notices.FindIndex(delegate (NoticeOptions option) { return option.Name == name; });
					// The entry is found by the name captured before the wizard opened, so a
					// notice renamed in the wizard still replaces its old entry. It is stored as a
					// fresh copy, apart from the wizard's object.
					settings.Notices[index] = form.NoticeOptions.CopyObject();
				}
			}
		}

		private void DuplicateNotice()
		{
			try
			{
				int selectedIndex = gvNotices.FocusedRowHandle;

				if (selectedIndex >= 0)
				{
					NoticeOptions options = new NoticeOptions();
					// The row is found through GetSelectedIndex, the same mapping from view handle
					// to table index that EditNotice does inline.
					DataRow keyRow = dsNotices.Notices.Rows[GetSelectedIndex(gvNotices)];
					var name = (string)keyRow[ProgramHelper.MAIN_NOTICE_TABLE_COL_NAME];

					Settings settings = ConfigManager.Instance.Settings;
					// If no entry has this name, index is -1 and the indexer below throws. The
					// catch at the end then shows that as an error message.
					int index = settings.Notices.FindIndex(delegate (NoticeOptions option) { return option.Name == name; });

					options = settings.Notices[index].CopyObject();
					// Notices are matched by name, so the copy gets a new GUID name and does not
					// clash with the original.
					options.Name = Guid.NewGuid().ToString();
					ConfigureNoticeWizardForm form = new ConfigureNoticeWizardForm();
					form.NoticeOptions = options;
					form.GeneralSettings = Config.EmailOptions;
					form.InitialDirectory = ActManager.Instance.GetTemplatesFolder();

					// The copy goes through both wizards. The row and the settings entry added
					// below come from the second one.
					if (form.ShowDialog() == DialogResult.OK)
					{
						//Add the new notice using the same name
						if (form.NoticeOptions.NoticeEnabled && !File.Exists(form.NoticeOptions.NoticeFilePath))
						{
							ActManager.Instance.CreateProcess(form.NoticeOptions);
						}

						//and store the same type notice for the new original notice
						ConfigureNoticeWizardForm form2 = new ConfigureNoticeWizardForm();
						// The second wizard is given the copy from the first one, not the stored
						// original, and opens in loading mode.
						form2.NoticeOptions = form.NoticeOptions;
						form2.GeneralSettings = Config.EmailOptions;
						form2.InitialDirectory = ActManager.Instance.GetTemplatesFolder();
						// IsLoading is set only for the second wizard; the first one opened the
						// copy like a new notice.
						form2.IsLoading = true;
						if (form2.ShowDialog() == DialogResult.OK)
						{
							// The file check is repeated for the second wizard's result before the
							// row and the settings entry are created.
							if (form2.NoticeOptions.NoticeEnabled && !File.Exists(form2.NoticeOptions.NoticeFilePath))
							{
								ActManager.Instance.CreateProcess(form2.NoticeOptions);
							}

							//add it to the notifications loader
							DataRow row = dsNotices.Notices.NewRow();
							// The same column order as LoadGridNotices; the duplicate is appended
							// as the last row.
							row[0] = form2.NoticeOptions.Name;
							row[1] = form2.NoticeOptions.GetNoticeTypeName();
							row[2] = form2.NoticeOptions.Description;
							row[3] = form2.NoticeOptions.ForeignCustomerNumbers;
							row[4] = form2.NoticeOptions.RecipientSource;
							row[5] = form2.NoticeOptions.OutputFile;
							row[6] = form2.NoticeOptions.NoticeEnabled;
							row[7] = form2.NoticeOptions.LastRun;
							row[8] = form2.NoticeOptions.LastException;
							row[9] = form2.NoticeOptions.StopProcessingWhenFound;
							row[10] = form2.NoticeOptions.ToFile;
							row[11] = form2.NoticeOptions.FileName;
							dsNotices.Notices.Rows.Add(row);

							//and to the settings
							settings.Notices.Add(form2.NoticeOptions);
						}
					}
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Strings.MESSAGEBOX_MSG_CAPTION_Norbetec_Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void DeleteNotice()
		{
			try
			{
				int selectedIndex = gvNotices.FocusedRowHandle;

				if (selectedIndex >= 0)
				{
					Settings settings = ConfigManager.Instance.Settings;
					// The table index is taken before the confirmation dialog and used again
					// afterwards to remove the row.
					int index = gvNotices.GetDataSourceRowIndex(selectedIndex);
					DataRow keyRow = dsNotices.Notices.Rows[index];
					string name = (string)keyRow[ProgramHelper.MAIN_NOTICE_TABLE_COL_NAME];
					// The dialog receives the notice name, the dataset and the settings; the
					// removal below happens only when it returns OK.
					var form = new FormDeleteNotice(name, dsNotices, settings);
					if (form.ShowDialog() == DialogResult.OK)
					{
						//if we confirmed the delete statement, then lets remove the file, remove it from the object settings, remove from the notifications list,
						//and remove it from the list of processes.
						ActManager.Instance.DeleteNotice(name);

						//remove it from the settings object
						var index2 = settings.Notices.FindIndex(delegate (NoticeOptions option) { return option.Name == name; });
						// A missing settings entry is tolerated: the list stays as it is, and the
						// grid row is still removed.
						if (index2 != -1)
						{
							settings.Notices.RemoveAt(index2);
						}
						//remove it from the datasource
						dsNotices.Notices.Rows.RemoveAt(index);
					}
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Strings.MESSAGEBOX_MSG_CAPTION_Norbetec_Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void RunNotice()
		{
			//Alert the User as to how long A run will take.
			if (XtraMessageBox.Show(Strings.MESSAGEBOX_MSG_RunWarning, Strings.MESSAGEBOX_MSG_CAPTION_RunWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// The run is not tied to the focused notice. It starts the program in the watch
				// folder, built as folder plus backslash plus file name.
				ActManager.Instance.RunNorbetecNow(ProgramHelper.ProgramWatchFolder + "\\" + ProgramHelper.MAIN_RUNKNOWTFIER_PROGRAM);
			}
		}

		#endregion "dsNotices Additions, Updates & Deletions"

		#region "Functions"

		private int GetSelectedIndex(GridView view)
		{
			// Callers do not check the handle first, so this mapping also runs when no row is
			// focused.
			int selection = view.FocusedRowHandle;
			int selectedIndex = view.GetDataSourceRowIndex(selection);

			return selectedIndex;
		}

		private void SwitchDatabaseRows(int FirstIndex, int SecondIndex)
		{
			// Clone copies the table's columns but no rows, so newSrc starts empty with the same
			// twelve columns.
			System.Data.DataTable newSrc = dsNotices.Notices.Clone();
			int countRows = gvNotices.DataRowCount;
			int curRow = 0;
			DataRow row = null;

			// The focused row is read again here, and it matches FirstIndex as passed by both move
			// methods.
			var FirstStart = GetSelectedIndex(gvNotices);

			while (curRow < countRows)
			{
				// Example: rows A, B, C with B focused (index 1) and moved up (SecondIndex 0).
				// Position 0 gets B, position 1 gets A and position 2 keeps C.
				if (curRow == SecondIndex)
				{
					//Put the Current row into the New Source.

					row = newSrc.NewRow();
					row[0] = gvNotices.GetDataRow(FirstStart)[0];
					row[1] = gvNotices.GetDataRow(FirstStart)[1];
					row[2] = gvNotices.GetDataRow(FirstStart)[2];
					row[3] = gvNotices.GetDataRow(FirstStart)[3];
					row[4] = gvNotices.GetDataRow(FirstStart)[4];
					row[5] = gvNotices.GetDataRow(FirstStart)[5];
					row[6] = gvNotices.GetDataRow(FirstStart)[6];
					row[7] = gvNotices.GetDataRow(FirstStart)[7];
					row[8] = gvNotices.GetDataRow(FirstStart)[8];
					row[9] = gvNotices.GetDataRow(FirstStart)[9];
					row[10] = gvNotices.GetDataRow(FirstStart)[10];
					row[11] = gvNotices.GetDataRow(FirstStart)[11];

					//Move the Row after it to that row.

					newSrc.Rows.Add(row);
					// FirstIndex is reused to hold the order-number column of the original row at
					// this position. Whichever of the two swapped positions comes later in the
					// loop sets its final value.
					FirstIndex = int.Parse(dsNotices.Notices.Rows[curRow][ProgramHelper.MAIN_NOTICE_TABLE_COL_ORDERNBR].ToString());
				}
				else if (curRow == FirstStart)
				{
					row = newSrc.NewRow();
					row[0] = gvNotices.GetDataRow(SecondIndex)[0];
					row[1] = gvNotices.GetDataRow(SecondIndex)[1];
					row[2] = gvNotices.GetDataRow(SecondIndex)[2];
					row[3] = gvNotices.GetDataRow(SecondIndex)[3];
					row[4] = gvNotices.GetDataRow(SecondIndex)[4];
					row[5] = gvNotices.GetDataRow(SecondIndex)[5];
					row[6] = gvNotices.GetDataRow(SecondIndex)[6];
					row[7] = gvNotices.GetDataRow(SecondIndex)[7];
					row[8] = gvNotices.GetDataRow(SecondIndex)[8];
					row[9] = gvNotices.GetDataRow(SecondIndex)[9];
					row[10] = gvNotices.GetDataRow(SecondIndex)[10];
					row[11] = gvNotices.GetDataRow(SecondIndex)[11];

					//Set the Move the Row after it to that row.

					newSrc.Rows.Add(row);
					// Example: swapping positions 1 and 2, position 2 is reached last, so
					// FirstIndex ends as the order number read from original row 2.
					FirstIndex = int.Parse(dsNotices.Notices.Rows[curRow][ProgramHelper.MAIN_NOTICE_TABLE_COL_ORDERNBR].ToString());
				}
				else
				{
					//Put the Current row into the New Source.
					row = newSrc.NewRow();
					row[0] = gvNotices.GetDataRow(curRow)[0];
					row[1] = gvNotices.GetDataRow(curRow)[1];
					row[2] = gvNotices.GetDataRow(curRow)[2];
					row[3] = gvNotices.GetDataRow(curRow)[3];
					row[4] = gvNotices.GetDataRow(curRow)[4];
					row[5] = gvNotices.GetDataRow(curRow)[5];
					row[6] = gvNotices.GetDataRow(curRow)[6];
					row[7] = gvNotices.GetDataRow(curRow)[7];
					row[8] = gvNotices.GetDataRow(curRow)[8];
					row[9] = gvNotices.GetDataRow(curRow)[9];
					row[10] = gvNotices.GetDataRow(curRow)[10];
					row[11] = gvNotices.GetDataRow(curRow)[11];

					newSrc.Rows.Add(row);
				}
				++curRow;
			}

			//Refresh the DataSource.
			gCtrlNotices.DataSource = null;
			bSrcNotices.DataSource = null;

			//Make the Data Source the New Created DataSource and refresh the Databases.
			dsNotices.Notices.Clear();
			// Merge copies newSrc's rows into the emptied table, so dsNotices.Notices stays the
			// same object that the other methods use.
			dsNotices.Notices.Merge(newSrc);
			bSrcNotices.DataSource = dsNotices;

			// Example for the settings call below: an order number of 3 gives
			// SwitchSettingsEntries(2, 1).
			gCtrlNotices.DataSource = bSrcNotices;

			// The settings list is reordered to match: the later swapped row's order number,
			// shifted down by one, and the position just before it.
			ConfigManager.Instance.SwitchSettingsEntries(FirstIndex - 1, FirstIndex - 2);
		}

		#endregion Functions

		#region Notification Checks

		private void gbtnEnableItem_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void gbtnSendToFile_CheckedChanged(object sender, EventArgs e)
		{
		}

		#endregion Notification Checks

		#region "Regular Buttons"

		private void sbtnSettings_Click(object sender, EventArgs e)
		{
			var form = new SettingsForm(Config);
			// On OK the form's Config is saved with its own Save method, not through
			// ConfigManager.Instance.Save as the e-mail options are.
			bool dialogResult = form.ShowDialog() == DialogResult.OK;

			if (dialogResult)
			{
				form.Config.Save();
			}
		}

		private void sbtnMailMerge_Click(object sender, EventArgs e)
		{
			MailMergeForm f = new MailMergeForm();
			// The merge form gets the table layout from CreateMergeTableNoData. Its dialog result
			// is ignored.
			f.DataSource = ActManager.Instance.CreateMergeTableNoData();
			f.ShowDialog();
		}

		#endregion "Regular Buttons"

		private void sbtnStartService_Click(object sender, EventArgs e)
		{
			// Starting needs no confirmation; stopping asks first.
			StopAndStartServices(true);
		}

		private void sbtnStopService_Click(object sender, EventArgs e)
		{
			if (XtraMessageBox.Show(Strings.MainForm_Service_Confim_Service_Stop__Are_you_sure_you_want_to_stop_DatabaseIQNotifier_,
				Strings.MESSAGEBOX_MSG_CAPTION_Caption_ConfimServiceStop, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				StopAndStartServices(false);
			}
		}

		#region Both Services

		private void StopAndStartServices(bool isStart)
		{
			try
			{
				// The ServiceController targets ProgramHelper.ServiceName on the local machine
				// ("."). Reading Status throws InvalidOperationException when no service with that
				// name is installed.
				ServiceController service = new ServiceController(ProgramHelper.ServiceName, ".");
				GC.KeepAlive(service);

				if (isStart)
				{
					// From Stopped, the service is started and given 15 seconds to reach Running.
					// A timeout throws System.ServiceProcess.TimeoutException, which the general
					// catch handles, and the status colour is then left unchanged.
					if (service.Status == ServiceControllerStatus.Stopped)
					{
						//Start the Processor Service
						service.Start();
						service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(15));
						gServiceStatus.ForeColor = Color.Green;
						// The chained assignment puts the same image on sbtnService and
						// sbtnStartService. The colour was set green just above, so the
						// PlayCircled image is chosen.
						sbtnService.ImageOptions.SvgImage = this.sbtnService.ImageOptions.SvgImage =
							gServiceStatus.ForeColor == Color.Green ?
							Properties.Resources.PlayCircled_33109 : Properties.Resources.Pause2Circled_33112;
						sbtnStartService.ImageOptions.SvgImage = this.sbtnService.ImageOptions.SvgImage =
							gServiceStatus.ForeColor == Color.Green ?
							Properties.Resources.PlayCircled_33109 : Properties.Resources.Pause2Circled_33112;
					}
					else if (service.Status == ServiceControllerStatus.Running)
					{
						// A running service is restarted: it gets 10 seconds to stop, then 15
						// seconds to run. Other states, such as pending or paused, fall through
						// both branches and nothing changes.
						service.Stop();
						service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));

						service.Start();
						service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(15));
						gServiceStatus.ForeColor = Color.Green;
						sbtnService.ImageOptions.SvgImage = this.sbtnService.ImageOptions.SvgImage =
							gServiceStatus.ForeColor == Color.Green ?
							Properties.Resources.PlayCircled_33109 : Properties.Resources.Pause2Circled_33112;
						sbtnStartService.ImageOptions.SvgImage = this.sbtnService.ImageOptions.SvgImage =
							gServiceStatus.ForeColor == Color.Green ?
							Properties.Resources.PlayCircled_33109 : Properties.Resources.Pause2Circled_33112;
					}
				}
				else
				{
					if (service.Status == ServiceControllerStatus.Stopped)
					{
						service.Stop();
						service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(15));
						gServiceStatus.ForeColor = Color.Red;
						sbtnService.ImageOptions.SvgImage = this.sbtnService.ImageOptions.SvgImage =
							gServiceStatus.ForeColor == Color.Green ?
							Properties.Resources.PlayCircled_33109 : Properties.Resources.Pause2Circled_33112;
						sbtnStartService.ImageOptions.SvgImage = this.sbtnService.ImageOptions.SvgImage =
							gServiceStatus.ForeColor == Color.Green ?
							Properties.Resources.PlayCircled_33109 : Properties.Resources.Pause2Circled_33112;
					}
					else if (service.Status == ServiceControllerStatus.Running)
					{
						// A running service gets 15 seconds to stop. The colour turns red, so the
						// chained assignments that follow choose the Pause2Circled image.
						service.Stop();
						service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(15));
						gServiceStatus.ForeColor = Color.Red;
						sbtnService.ImageOptions.SvgImage = this.sbtnService.ImageOptions.SvgImage =
							gServiceStatus.ForeColor == Color.Green ?
							Properties.Resources.PlayCircled_33109 : Properties.Resources.Pause2Circled_33112;
						sbtnStartService.ImageOptions.SvgImage = this.sbtnService.ImageOptions.SvgImage =
							gServiceStatus.ForeColor == Color.Green ?
							Properties.Resources.PlayCircled_33109 : Properties.Resources.Pause2Circled_33112;
					}
				}
			}
			catch (InvalidOperationException ex)
			{
				// This catch shows the not-installed message. Other failures, such as a wait
				// timeout, reach the general catch. Both write the stack trace to the Trace
				// listeners.
				Trace.Write(ex.StackTrace);
				XtraMessageBox.Show(Strings.MainForm_Main_Form_Could_not_find_database_IQ_Notifier_Service__Please_check_that_database_IQ_Notifier_Service_is_installed_properly,
					Strings.MESSAGEBOX_MSG_CAPTION_Norbetec_Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				Trace.Write(ex.StackTrace);
				XtraMessageBox.Show(Strings.MainForm_Main_Form_Could_not_find_Norbetec_IQ_Notifier_Service__Please_check_that_Norbetec_IQ_Notifier_Service_is_installed_properly,
					Strings.MESSAGEBOX_MSG_CAPTION_Norbetec_Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			// The status control is redrawn after every outcome, including a caught failure, so it
			// shows whatever colour was last set.
			gServiceStatus.Refresh();
		}

		#endregion Both Services

		private void simpleButton7_Click(object sender, EventArgs e)
		{
			// Closing goes through MainForm_FormClosing, which lets it proceed.
			this.Close();
		}
	}
}
