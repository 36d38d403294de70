/*
 * The main window checks the licence and its expiry when it loads, then fills the path, user and
 * password fields from saved configuration. When processing starts, it logs in through
 * NoticeProcessor with those three field values, locks the settings group, unlocks the report
 * controls and builds a notice table for the grid. Menu handlers edit email options and add notice
 * settings through dialogs. LoadSettings creates Configuration, ConfigManager and NoticeProcessor,
 * which the later handlers read, so it has to run before they do.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Ribbon;
using Norreren.Utilities;
using Norbetec.Config;
using Norbetec.Lic;
using Norbetec.Mail;
using Norbetec.UI.Forms;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Norbetec.UI
{
	public partial class MainForm : RibbonForm
	{
		string Caption;
		NoticeProcessor NoticeProcessor;
		DataTable NoticeTable;
		ConfigurationItem Configuration = null;
		ConfigurationManager ConfigManager = null;
		static frmLoader LoaderForm;
		QLicenseManager LicenseManager = null;
		bool IsInitialized = false;
		AlertForm AlertPopup = null;
		string ContactName = "";
		string NoticeTitle = "";
		bool IsReady = true;
		IContainer Components;
		TextBox FilePathTextBox;
		Label PathLabel;
		TextBox ValueTextBox;
		TextBox PasswordTextBox;
		Label ValueLabel;
		Label PasswordLabel;
		Button CancelButton;
		GroupBox SettingsGroup;
		Button StartButton;
		GroupBox ReportGroup;
		Button SaveButton;
		Button HelpButton;
		DataGridView noticeGrid;
		Button AddButton;
		Button RemoveButton;
		Button EditButton;
		Button TestButton;
		GroupBox OptionsGroup;
		MenuStrip MainMenu;
		ToolStripMenuItem ToolsMenuItem;
		RibbonControl Ribbon;
		Button StopButton;
		ToolStripMenuItem HelpMenuItem;
		Button ExportButton;
		Button ImportButton;
		DefaultLookAndFeel LookAndFeel;
		Button CloseButton;
		Button ApplyButton;
		Button RefreshButton;
		Button ResetButton;

		public MainForm()
		{
			// Caption is the title of the error box that StartProcessing shows.
			Caption = (string)ResolveByIndex(3232);
			InitializeComponent();
		}

		private void LoadSettings(object sender, EventArgs e)
		{
			try
			{
				CheckLicense();
				CheckTrialPeriod(sender, e);
				Text = string.Concat(ResolveByIndex(36410), GetAppVersion());
				NoticeProcessor = new NoticeProcessor();
				ConfigManager = new ConfigurationManager();
				LoaderForm = new frmLoader();
				// A null result is replaced with a default ConfigurationItem, so the getters below
				// and the later handlers always receive an object.
				Configuration = (ConfigurationItem)LoadConfiguration(ConfigManager);
				if (Configuration == null)
				{
					Configuration = new ConfigurationItem();
				}
				FilePathTextBox.Text = (string)GetDatabasePath(Configuration);
				ValueTextBox.Text = (string)GetUsername(Configuration);
				// The stored password is decrypted with a new SimpleAES before it is shown in the
				// password box.
				PasswordTextBox.Text = (string)DecryptText(new SimpleAES(), GetPassword(Configuration));
			}
			catch (Exception ex)
			{
				// Any failure while loading shows the message and then exits the application.
				MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Application.Exit();
			}
		}

		private void CheckLicense()
		{
			try
			{
				LicenseManager = (QLicenseManager)GetLicenseManager();
				InitializeLicense(LicenseManager);
				if (!IsLicenseActivated(LicenseManager))
				{
					Application.Exit();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
				Application.Exit();
			}
		}

		private void CheckTrialPeriod(object sender, EventArgs e)
		{
			AlertScheduler scheduler = new AlertScheduler();
			scheduler.Owner = this;
			try
			{
				if (HasValidExpirationDate(GetLicenseManager()))
				{
					ContactName = (string)GetLicenseKey(GetLicenseManager());
					NoticeTitle = (string)GetLicensePrefix(GetLicenseManager());
					DateTime expDate = GetLicenseExpirationDate(GetLicenseManager());
					DateTime toDate = DateTime.Now;
					// Example: an expiry ten days away gives 10, which is within 31, so the alert
					// runs with iDays 10. An expiry two days past gives -2, which raises both the
					// alert and the expired branch below.
					if (expDate.Date <= toDate.Date.AddDays(31d))
					{
						scheduler.iDays = (expDate.Date - toDate.Date).Days;
						Invoke(new MethodInvoker(scheduler.ShowAlert));
					}
					// The comparison is strict, so a licence that expires today still runs. After
					// the notice, Environment.Exit(0) ends the process at once.
					if (expDate.Date < toDate.Date)
					{
						MessageBox.Show(string.Concat(ResolveByIndex(36454), ContactName, ResolveByIndex(36506)), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						SendNotice(sender, e);
						Environment.Exit(0);
					}
				}
			}
			catch (Exception)
			{ }
		}

		private void SendNotice(object sender, EventArgs e)
		{
			// ContactName and NoticeTitle are filled only by CheckTrialPeriod. Before that method
			// sets them, both are empty strings.
			Process.Start(string.Concat(ResolveByIndex(36788), NoticeTitle, ResolveByIndex(36910), ContactName));
		}

		private void BuildNoticeTable()
		{
			// A new table replaces any earlier one, so every call rebuilds it from scratch.
			NoticeTable = new DataTable();
			AddNoticeColumns();
			LoadNoticeRows();
			ConfigureGridColumns();
		}

		private void AddNoticeColumns()
		{
			NoticeTable.Columns.Add((string)ResolveByIndex(3580));
			// Only the second and sixth columns are typed bool. Columns added with a name alone
			// get the default string type.
			NoticeTable.Columns.Add((string)ResolveByIndex(36938), typeof(bool));
			NoticeTable.Columns.Add((string)ResolveByIndex(36956));
			NoticeTable.Columns.Add((string)ResolveByIndex(1004));
			NoticeTable.Columns.Add((string)ResolveByIndex(36968));
			NoticeTable.Columns.Add((string)ResolveByIndex(36998), typeof(bool));
		}

		private void RunOnUiThread()
		{
			try
			{
				// The callback runs synchronously through Invoke. Any error from it is ignored,
				// and the form is shown either way.
				Invoke(new MethodInvoker(DelegateCache.Instance.UiCallback));
			}
			catch
			{
			}
			Show();
		}

		private void StartWorkerThread()
		{
			RunOnUiThread();
			try
			{
				// The worker thread starts, then the caller sleeps for 100 ms before it returns.
				Thread th = new Thread(new ThreadStart(DelegateCache.Instance.WorkerCallback));
				th.Start();
			}
			catch
			{
			}
			Thread.Sleep(100);
		}

		private void StartProcessing(object sender, EventArgs e)
		{
			try
			{
				StartButton.Enabled = false;
				StartWorkerThread();
				// The loader text joins a resolved prefix with the selected path, before the login
				// call.
				SetLoaderText(LoaderForm, string.Concat(ResolveByIndex(37030), FilePathTextBox.Text));
				LoginToMailServer(NoticeProcessor, FilePathTextBox.Text, ValueTextBox.Text, PasswordTextBox.Text);
				SetLoaderText(LoaderForm, ResolveByIndex(37064));
				// These controls change only after the login succeeds. An exception skips straight
				// to the catch block and leaves them as they were.
				SettingsGroup.Enabled = false;
				ReportGroup.Enabled = true;
				SaveButton.Enabled = true;
				StopButton.Enabled = true;
				ToolsMenuItem.Enabled = true;
				BuildNoticeTable();
				RunOnUiThread();
				InitializeLookupEngine(GetLookupEngine(), NoticeProcessor._actFwk);
			}
			catch (Exception ex)
			{
				RunOnUiThread();
				MessageBox.Show(ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Start is enabled again, so another attempt can be made after the error.
				StartButton.Enabled = true;
			}
		}

		private void BrowseFile(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.InitialDirectory = (string)ResolveByIndex(37140);
			dialog.Filter = (string)ResolveByIndex(37150);
			SetDialogOption(dialog, true);
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				FilePathTextBox.Text = dialog.FileName;
				ValueTextBox.Focus();
			}
		}

		private void EditEmailOptions(object sender, EventArgs e)
		{
			EmailOptionsForm form = new EmailOptionsForm();
			SetFormEmailOptions(form, GetEmailOptions(Configuration));
			// Changes are saved only on DialogResult.Yes. The form is disposed in every case.
			if (form.ShowDialog() == DialogResult.Yes)
			{
				try
				{
					SetEmailOptions(Configuration, GetFormEmailOptions(form));
					SaveConfiguration(ConfigManager, Configuration);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			form.Dispose();
		}

		private void ConfigureNotices(object sender, EventArgs e)
		{
			ConfigureNoticeWizardForm wizard = new ConfigureNoticeWizardForm();
			SetWizardInitialDirectory(wizard, ReadTemplatesFolder(NoticeProcessor));
			SetWizardProcessor(wizard, NoticeProcessor);
			SetWizardGeneralSettings(wizard, GetEmailOptions(Configuration));
			if (wizard.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// The wizard's result is added to the in-memory configuration, and the grid
					// rows and columns are reloaded. This handler does not call SaveConfiguration.
					Configuration.NoticeOptions.Add((NoticeSettings)GetWizardNoticeOptions(wizard));
					LoadNoticeRows();
					ConfigureGridColumns();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			wizard.Dispose();
		}
	}
}
