/*
 * Runs the start-up login window, where the user picks either a web API connection or a local
 * database file, and passes control to MainForm once login succeeds. On load it checks the license
 * first, which can end the process, then fills the fields from saved settings and migrates stored
 * queries. Two radio buttons decide which page of the tab control is visible, and the login button
 * reads the text boxes on that page. After ActManager logs in and initializes, the form hides,
 * writes the connection details into Config with the password encrypted, shows MainForm modally,
 * and closes when MainForm returns.
 */
using Norbetec.Localization;
using Norbetec.License;
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using EVLEVAN.Logging;
using Norbetec.Db;
using Norbetec.Config;
using Norbetec.Components;
using Norbetec.Db.Enums;
using Norbetec.Common;
using Norbetec.Config.Enums;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using System.Resources;
using Norbetec.Classes;

namespace Norbetec.Forms
{
    public class LoginForm : XtraForm
    {
        #region *** Properties / Globals ***

        /// <summary>
        /// Set in CheckLicense from QLicenseManager.GetInstance and used there for the activation,
        /// trial and license key checks.
        /// </summary>
        private QLicenseManager _licenseManager;

        /// <summary>
        /// Filled by LoadSettings, either from the saved file or as new defaults, then updated by
        /// btnLogin_Click and passed to MainForm. It is null until LoginForm_Load reaches
        /// LoadSettings, so login depends on load having finished.
        /// </summary>
        public Settings Config { get; private set; }

        #endregion

        #region *** Constructor / Destructor ***

        public LoginForm()
        {
            // The constructor only builds the controls. License, settings and strings are all
            // handled in the Load event.
            InitializeComponent();
        }

        #endregion

        #region *** Event Handlers ***

        private void LoginForm_Disposed(object sender, EventArgs e)
        {
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            // An exception from any step below, including creating the config folder or reading
            // settings, shows its message and closes the form.
            try
            {
                // Init
                ToolTipHelper.Initialize();
                LoadStrings();
                SetToolTips();
                // The license check runs before any settings are read. CheckLicense can end the
                // process through Environment.Exit, and when it does, LoadSettings never runs.
                CheckLicense();

                // This overwrites the title that LoadStrings set, so the program name and version
                // are what the window finally shows.
                this.Text = ProgramHelper.ProgramName + "" + ProgramHelper.GetVersion();

                // The folder is created before LoadSettings runs, and a failure to create it is
                // caught below like any other load error.
                if (!Directory.Exists(ConfigurationManagerConstants.CONFIG_FOLDER))
                    Directory.CreateDirectory(ConfigurationManagerConstants.CONFIG_FOLDER);

                // Assign settings to the UI
                LoadSettings();

                // Focus Login button
                this.btnLogin.Focus();

                // tcLogin holds tpWeb at index 0 and tpLocal at index 1, so the local option maps
                // to 1 and the web option to 0. This must match the order the tab pages are added
                // in InitializeComponent.
                tcLogin.SelectedIndex = rdoLocal.Checked ? 1 : 0;
                // The designer creates rdoWeb disabled, so it can only be chosen once loading has
                // run without throwing.
                rdoWeb.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // An error occurred, so close program
                this.Close();
            }
        }

        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            // Every connection radio button shares this handler, so whichever one changes, the
            // visible tab follows rdoLocal.
            this.tcLogin.SelectedIndex = this.rdoLocal.Checked ? 1 : 0;
        }

        private void CheckLicense()
        {
            try
            {
                // GetInstance returns the shared manager, and Initialize is called on it before
                // any of its properties are read.
                _licenseManager = QLicenseManager.GetInstance;
                _licenseManager.Initialize();

                // Subscribe to the event handler
                _licenseManager.LicenseDeleted += new QLicenseManager.LicenseDeletedEventHandler(OnLicenseDeleted);

                // Determine whether or not user is activated
                if (!_licenseManager.IsActivated)
                {
                    // Environment.Exit ends the process at once. The form does not close normally
                    // and the catch in LoginForm_Load is not reached.
                    Environment.Exit(0);
                }

                if (_licenseManager.IsTrial)
                {
                    // This applies to trial licenses only. Answering Yes opens activation, and
                    // either answer continues to the login screen.
                    if (XtraMessageBox.Show(string.Format(Strings.LoginForm_btnLogin_Click_License_expires_on__0, _licenseManager.LicenseExpirationDate.ToShortDateString()), 
                        Strings.LoginForm_btnLogin_Click_License_Expired, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        _licenseManager.ShowActivationWindow();
                    }
                }

                // Reached only for activated licenses, whether trial or not, and logs the license
                // key together with the activation message.
                Logger.Instance.Log(string.Format (Strings.LoginForm_OnProgramActivated__0__Activation_completed_successfully__Licensee_number___1, Environment.NewLine, _licenseManager.LicenseKey));
            }
            catch (Exception ex)
            {
                // ex.ToString() shows the full exception text, including the type and stack trace,
                // not only the message.
                XtraMessageBox.Show(ex.ToString());
                // Any failure while initializing or checking the license ends the program rather
                // than allowing a login.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Raised by the license manager when the license is removed. The process ends at once,
        /// whatever window is open at that moment, MainForm included.
        /// </summary>
        private void OnLicenseDeleted(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }

        /// <summary>
        /// Logs in with the fields of the selected connection type, then hands control to MainForm.
        /// A failure in Login or Initialize leaves this form visible. Once the form has been
        /// hidden, it is closed after MainForm returns, whether or not MainForm threw.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            WaitFormHelper.Instance.Show(this);

            try
            {
                // Determine which download strategy is selected, and save the value
                // to the config file
                ActConnectionType downloadStrategy = ActConnectionType.Api;
                // These hold the values later written to Config, so both branches below must set
                // all four before Login is called.
                string dbLocation = "";
                string dbName = "";
                string dbUsername = "";
                string dbPassword = "";

                // If neither rdoWeb nor rdoLocal is checked, downloadStrategy stays Api and the
                // else branch below also reads the web fields, so the strategy and the fields
                // always agree.
                if (rdoWeb.Checked == true)
                {
                    downloadStrategy = ActConnectionType.Api;
                }
                else if (rdoLocal.Checked == true)
                {
                    downloadStrategy = ActConnectionType.Local;
                }

                // Local Act! database
                if (rdoLocal.Checked)
                {
                    dbLocation = txtDbLocation.Text;
                    dbUsername = txtUsername.Text;
                    dbPassword = txtPassword.Text;
                    dbName = "";

                    // A local database is opened by file path alone, so the database name is
                    // passed as empty and saved as empty.
                    ActManager.Instance.Login(dbLocation, "", dbUsername, txtPassword.Text, downloadStrategy);
                }
                // Act! API
                else
                {
                    dbLocation = txtWebUrl.Text;
                    dbUsername = txtWebUsername.Text;
                    dbPassword = txtWebPassword.Text;
                    dbName = txtDbName.Text;

                    ActManager.Instance.Login(dbLocation, dbName, dbUsername, dbPassword, downloadStrategy);
                }

                // Initialize the Act! connection
                ActManager.Instance.Initialize();

                // Hide the LoginForm UI; the wait form goes with it, so it never covers MainForm
                WaitFormHelper.Instance.Close();
                // The form is hidden, not closed, before MainForm appears. Close happens only in
                // the finally after ShowDialog returns.
                this.Hide();

                // The finally block closes the login form whether MainForm ends normally or
                // throws, so a failed main window never leaves a hidden login form behind.
                try
                {
                    // Errors from MainForm are caught here, so they show their own message and not
                    // the outer login-failure message.
                    try
                    {
                        // Instantiate the MainForm, set the config, and show the UI
                        using (MainForm mainForm = new MainForm())
                        {
                            // Assign saved settings
                            this.Config.ConnectionType = (ConnectionType)downloadStrategy;
                            // DatabaseLocation holds either the API URL or the pad file path,
                            // depending on the chosen type. LoadSettings puts it back into the
                            // matching text box on the next start.
                            this.Config.DatabaseLocation = dbLocation;
                            this.Config.DatabaseName = dbName;
                            this.Config.Username = dbUsername;
                            // Only the encrypted password is stored in Config. LoadSettings
                            // reverses this with ConfigManager.Decrypt.
                            this.Config.Password = ConfigManager.Encrypt(dbPassword);

                            // MainForm receives the Config prepared here, which carries the
                            // queries migrated in LoadSettings together with the connection
                            // details set above.
                            mainForm.Config = this.Config;
                            // ShowDialog blocks until MainForm closes. Only then does the using
                            // block dispose it and the finally close this form.
                            mainForm.ShowDialog();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Log(ex.ToString(), LogLevel.Error);
                        XtraMessageBox.Show(ex.Message, ProgramHelper.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    // Close the form
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // This catch receives failures from Login and Initialize. The form stays open so
                // the user can correct the details and try again.
                Logger.Instance.Log(ex.ToString(), LogLevel.Error);
                // The user sees a fixed localized message. The exception details go only to the
                // log.
                MessageBox.Show(Strings.LoginForm_btnLogin_Click_Unable_to_log_in_to_the_Act__database__Please_verify_your_connection_information_and_try_again, Norbetec.Common.ProgramHelper.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The wait form is closed on every path, including after MainForm has returned.
                WaitFormHelper.Instance.Close();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Select the file, if necessary
            OpenFileDialog dlg = new OpenFileDialog();

            try
            {
                // Only files with the pad extension are listed, and RestoreDirectory puts the
                // working directory back once the dialog closes.
                dlg.Filter = "Act database (*.pad)|*.pad";
                dlg.RestoreDirectory = true;

                // If the dialog is cancelled, the current path and focus are left unchanged.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                // Focus moves to the username box so the user can type it straight after choosing
                // the file.
                txtUsername.Focus();
                // txtDbLocation is read-only, so this dialog is the only way to set the database
                // path.
                txtDbLocation.Text = dlg.FileName;
            }
            finally
            {
                // The dialog is disposed even if showing it throws.
                dlg?.Dispose();
            }
        }

        private void kgLogin_LicenseEvent(object sender, EventArgs e)
        {
        }

        #region *** Methods ***

        /// <summary>
        /// Disposing releases the designer container, which owns toolTipController1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call, not when called with
            // disposing false.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region *** Utility Methods ***

        /// <summary>
        /// Fills the labels, buttons and radio buttons from the localized Strings resource,
        /// replacing the empty Text values that InitializeComponent assigns. The same password and
        /// username strings are used for both the web and local labels.
        /// </summary>
        private void LoadStrings()
        {
            // Dynamic label text
            this.Text = Strings.LoginForm_LoadStrings_Log_in_to_Act_;
            this.lblWebConnectionDetails.Text = Strings.LoginForm_LoadStrings_Act__Connection_Settings;
            this.lblWebUrl.Text = Strings.LoginForm_LoadStrings_Api_URL;
            this.lblDbName.Text = Strings.LoginForm_LoadStrings_Database_Name;
            this.lblWebUsername.Text = Strings.LoginForm_LoadStrings_Act__Username;
            this.lblWebPassword.Text = Strings.LoginForm_LoadStrings_Act__Password;
            this.btnLogin.Text = Strings.LoginForm_LoadStrings__Log_In;
            this.btnClose.Text = Strings.LoginForm_LoadStrings__Close;
            this.lblNot.Text = Strings.LoginForm_LoadStrings_Please_select_your_Act__connection_type;
            this.lblPassword.Text = Strings.LoginForm_LoadStrings_Act__Password;
            this.lblUsername.Text = Strings.LoginForm_LoadStrings_Act__Username;
            this.rdoWeb.Text = Strings.LoginForm_LoadStrings_Act__API;
            this.rdoActWebApi.Text = Strings.LoginForm_LoadStrings_KAPI;
            this.rdoLocal.Text = Strings.LoginForm_LoadStrings_Local_Act__database;
            this.lblLoginMessage.Text = Strings.LoginForm_LoadStrings_Please_log_into_your_Act__database_to_continue;
        }

        /// <summary>
        /// Attaches localized help text to each info icon through ToolTipHelper, which
        /// LoginForm_Load initializes before this runs. The web and local username and password
        /// icons share the same texts.
        /// </summary>
        private void SetToolTips()
        {
            ToolTipHelper.SetControlToolTip(infoLocalDbLocation, Strings.LoginForm_SetToolTips_The_location_of_your_Act__database_file__Such_as_C__ActData_MyDatabase_pad);
            ToolTipHelper.SetControlToolTip(infoLocalUsername, Strings.LoginForm_SetToolTips_Your_Act__username__This_is_usually_your_full_name_or_email_address);
            ToolTipHelper.SetControlToolTip(infoLocalPassword, Strings.LoginForm_SetToolTips_Your_Act__password);
            ToolTipHelper.SetControlToolTip(infoWebUrl, Strings.LoginForm_SetToolTips_Your_Act__Api_Url__This_is_usually_in_the_format_of_https___sever_name_here_com_act_web_api);
            ToolTipHelper.SetControlToolTip(infoWebDbName, Strings.LoginForm_SetToolTips_Your_Act__database_name__If_unsure__please_contact_your_Act__administrator_or_hosting_company_);
            ToolTipHelper.SetControlToolTip(infoWebUsername, Strings.LoginForm_SetToolTips_Your_Act__username__This_is_usually_your_full_name_or_email_address);
            ToolTipHelper.SetControlToolTip(infoWebPassword, Strings.LoginForm_SetToolTips_Your_Act__password);
            ToolTipHelper.SetControlToolTip(infoWebService, Strings.LoginForm_SetToolTips_Select_the_type_of_connection_you_want_Norbetec_to_use__If_you_are_using_Act__locally_on_the_desktop__use_the_Local_Connection_method__If_you_are_accessing_the_database_over_the_web_through_the_Act__Api__use_the_Act__Api_option_);
        }
        /// <summary>
        /// Reads saved settings into Config, upgrades the stored queries, and copies the connection
        /// details into the fields on both tabs. It must run after the config folder exists and
        /// before the tab selection in LoginForm_Load.
        /// </summary>
        private void LoadSettings()
        {
            // Load the settings
            ConfigManager config = new ConfigManager();
            // If nothing is saved, or loading returns null, the form starts from default Settings.
            this.Config = config.Load() ?? new Settings();

            // Migrate each saved query
            foreach (var noticeOption in this.Config.NoticeOptions)
            {
                // Notice options without a query list are skipped, and so are queries without an
                // operator object, so Migrate runs only where there is something to migrate.
                if (noticeOption.QueryList == null)
                    continue;

                // NoticeOptions itself is iterated without a null check, so Config must carry a
                // non-null list, whether it was loaded or newly constructed.
                foreach (var query in noticeOption.QueryList)
                {
                    if (query.OperatorObject == null)
                        continue;

                    query.Migrate();
                }
            }

            // If the saved type is neither Api nor Act, neither radio button is set here and the
            // designer default (rdoLocal checked) stays.
            if (this.Config.ConnectionType == ConnectionType.Api)
            {
                // Setting Checked raises rdo_CheckedChanged, so the tab page switches at once.
                // LoginForm_Load later sets SelectedIndex again to the same value.
                rdoWeb.Checked = true;

                txtWebUrl.Text = this.Config.DatabaseLocation;
            }
            else if (this.Config.ConnectionType == ConnectionType.Sdk)
            {
                // A saved type of Sdk selects the local option and restores the pad file path into
                // the read-only location box.
                rdoLocal.Checked = true;

                txtDbLocation.Text = this.Config.DatabaseLocation;
            }

            // The same saved username and password fill both the web and local fields, so
            // switching tabs shows the last credentials used either way.
            txtDbName.Text = this.Config.DatabaseName;
            txtWebUsername.Text = this.Config.Username;
            // Decrypt reverses the Encrypt applied in btnLogin_Click. Both password boxes get the
            // same plain text, shown masked because UseSystemPasswordChar is set.
            txtWebPassword.Text = ConfigManager.Decrypt(this.Config.Password);
            txtUsername.Text = this.Config.Username;
            txtPassword.Text = ConfigManager.Decrypt(this.Config.Password);
        }
        #endregion

        #endregion

        #region *** Designer ***

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private TextEdit txtDbName;
        private LabelControl lblDbName;
        private TextEdit txtWebUrl;
        private TextEdit txtWebPassword;
        private LabelControl lblWebUrl;
        private TextEdit txtWebUsername;
        private LabelControl lblWebUsername;
        private LabelControl lblWebPassword;
        private SimpleButton btnLogin;
        private SimpleButton btnClose;
        private LabelControl lblLoginMessage;
        private TextEdit txtDbLocation;
        private TextEdit txtPassword;
        private LabelControl lblDbLocation;
        private TextEdit txtUsername;
        private LabelControl lblUsername;
        private LabelControl lblPassword;
        private SimpleButton btnBrowse;
        private RadioButton rdoLocal;
        private RadioButton rdoActWebApi;
        private RadioButton rdoWeb;
        private PictureBox picHeader;
        private SvgImageBox svgWebApi;
        private LabelControl lblNot;
        private SvgImageBox svgLocal;
        private SvgImageBox infoWebService;
        private ToolTipController toolTipController1;
        private LabelControl lblWebConnectionDetails;
        private SvgImageBox infoWebPassword;
        private SvgImageBox infoWebUsername;
        private SvgImageBox infoWebDbName;
        private SvgImageBox infoWebUrl;
        private TablessControl tcLogin;
        private TabPage tpWeb;
        private TabPage tpLocal;
        private SvgImageBox svgWebPassword;
        private SvgImageBox svgWebUsername;
        private SvgImageBox svgWebDbName;
        private SvgImageBox svgWebUrl;
        private SvgImageBox svgPassword;
        private SvgImageBox svgUsername;
        private SvgImageBox svgDbLocation;
        private SvgImageBox infoLocalPassword;
        private SvgImageBox infoLocalUsername;
        private SvgImageBox infoLocalDbLocation;

        /// <summary>
        /// Builds and lays out the controls, loading images from the form's resources. The
        /// BeginInit and SuspendLayout calls bracket the property settings, so each control and
        /// layout is finished once in the matching EndInit and ResumeLayout calls at the end. It
        /// also wires the event handlers. LoginForm_Load and btnLogin_Click rely on the designer
        /// values it sets: rdoLocal checked, rdoWeb disabled, txtDbLocation read-only, and the tab
        /// page order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.btnClose = new SimpleButton();
            this.btnLogin = new SimpleButton();
            this.lblLoginMessage = new LabelControl();
            this.rdoLocal = new RadioButton();
            this.rdoActWebApi = new RadioButton();
            this.rdoWeb = new RadioButton();
            this.svgWebApi = new SvgImageBox();
            this.lblNot = new LabelControl();
            this.svgLocal = new SvgImageBox();
            this.infoWebService = new SvgImageBox();
            this.toolTipController1 = new ToolTipController(this.components);
            this.lblWebConnectionDetails = new LabelControl();
            this.tcLogin = new TablessControl();
            this.tpWeb = new TabPage();
            this.txtWebPassword = new TextEdit();
            this.lblWebUsername = new LabelControl();
            this.infoWebDbName = new SvgImageBox();
            this.infoWebUrl = new SvgImageBox();
            this.lblDbName = new LabelControl();
            this.txtDbName = new TextEdit();
            this.txtWebUrl = new TextEdit();
            this.tpLocal = new TabPage();
            this.btnBrowse = new SimpleButton();
            this.infoLocalPassword = new SvgImageBox();
            this.infoLocalUsername = new SvgImageBox();
            this.svgUsername = new SvgImageBox();
            this.svgDbLocation = new SvgImageBox();
            this.infoWebPassword = new SvgImageBox();
            this.lblWebUrl = new LabelControl();
            this.infoWebUsername = new SvgImageBox();
            this.txtWebUsername = new TextEdit();
            this.lblWebPassword = new LabelControl();
            this.svgWebPassword = new SvgImageBox();
            this.svgWebUsername = new SvgImageBox();
            this.svgWebDbName = new SvgImageBox();
            this.svgWebUrl = new SvgImageBox();
            this.picHeader = new PictureBox();
            this.infoLocalDbLocation = new SvgImageBox();
            this.svgPassword = new SvgImageBox();
            this.lblPassword = new LabelControl();
            this.lblDbLocation = new LabelControl();
            this.lblUsername = new LabelControl();
            this.txtDbLocation = new TextEdit();
            this.txtPassword = new TextEdit();
            this.txtUsername = new TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.svgWebApi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgLocal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoWebService)).BeginInit();
            this.tcLogin.SuspendLayout();
            this.tpWeb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWebPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoWebDbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoWebUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDbName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWebUrl.Properties)).BeginInit();
            this.tpLocal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoLocalPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLocalUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgDbLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoWebPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoWebUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWebUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgWebPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgWebUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgWebDbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgWebUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLocalDbLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDbLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnClose.Appearance.Font = new System.Drawing.Font("", 8.25F);
            this.btnClose.Appearance.ForeColor = System.Drawing.Color.FromArgb(99, 100, 102);
            this.btnClose.Appearance.Options.UseFont = true;
            this.btnClose.Appearance.Options.UseForeColor = true;
            this.btnClose.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnClose.ImageOptions.SvgImage = ((SvgImage)(resources.GetObject("btnClose.ImageOptions.SvgImage")));
            this.btnClose.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.btnClose.Location = new System.Drawing.Point(593, 342);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 27);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnLogin.Appearance.BorderColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.btnLogin.Appearance.Font = new System.Drawing.Font("", 8.25F);
            this.btnLogin.Appearance.ForeColor = System.Drawing.Color.FromArgb(99, 100, 102);
            this.btnLogin.Appearance.Options.UseBorderColor = true;
            this.btnLogin.Appearance.Options.UseFont = true;
            this.btnLogin.Appearance.Options.UseForeColor = true;
            this.btnLogin.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnLogin.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnLogin.ImageOptions.SvgImage = ((SvgImage)(resources.GetObject("btnLogin.ImageOptions.SvgImage")));
            this.btnLogin.ImageOptions.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
            this.btnLogin.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.btnLogin.Location = new System.Drawing.Point(506, 342);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(80, 27);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Text = "";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // lblLoginMessage
            // 
            this.lblLoginMessage.Appearance.ForeColor = System.Drawing.Color.FromArgb(99, 100, 102);
            this.lblLoginMessage.Appearance.Options.UseFont = true;
            this.lblLoginMessage.Appearance.Options.UseForeColor = true;
            this.lblLoginMessage.Location = new System.Drawing.Point(15, 67);
            this.lblLoginMessage.Name = "lblLoginMessage";
            this.lblLoginMessage.Size = new System.Drawing.Size(222, 13);
            this.lblLoginMessage.TabIndex = 8;
            this.lblLoginMessage.Text = "";
            // 
            // rdoLocal
            // 
            this.rdoLocal.AutoSize = true;
            this.rdoLocal.Checked = true;
            this.rdoLocal.Font = new System.Drawing.Font("", 8.25F);
            this.rdoLocal.Location = new System.Drawing.Point(200, 121);
            this.rdoLocal.Name = "rdoLocal";
            this.rdoLocal.Size = new System.Drawing.Size(135, 23);
            this.rdoLocal.TabIndex = 2;
            this.rdoLocal.TabStop = true;
            this.rdoLocal.Text = "";
            this.rdoLocal.UseVisualStyleBackColor = true;
            this.rdoLocal.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // rdoActWebApi
            // 
            this.rdoActWebApi.AutoSize = true;
            this.rdoActWebApi.Font = new System.Drawing.Font("", 8.25F);
            this.rdoActWebApi.Location = new System.Drawing.Point(387, 121);
            this.rdoActWebApi.Name = "rdoActWebApi";
            this.rdoActWebApi.Size = new System.Drawing.Size(50, 23);
            this.rdoActWebApi.TabIndex = 1;
            this.rdoActWebApi.Text = "";
            this.rdoActWebApi.UseVisualStyleBackColor = true;
            this.rdoActWebApi.Visible = false;
            this.rdoActWebApi.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // rdoWeb
            // 
            this.rdoWeb.AutoSize = true;
            this.rdoWeb.Enabled = false;
            this.rdoWeb.Font = new System.Drawing.Font("", 8.25F);
            this.rdoWeb.Location = new System.Drawing.Point(67, 121);
            this.rdoWeb.Name = "rdoWeb";
            this.rdoWeb.Size = new System.Drawing.Size(67, 23);
            this.rdoWeb.TabIndex = 0;
            this.rdoWeb.Text = "";
            this.rdoWeb.UseVisualStyleBackColor = true;
            this.rdoWeb.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // svgWebApi
            // 
            this.svgWebApi.Location = new System.Drawing.Point(45, 124);
            this.svgWebApi.Name = "svgWebApi";
            this.svgWebApi.Size = new System.Drawing.Size(16, 16);
            this.svgWebApi.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.svgWebApi.SvgImage = ((SvgImage)(resources.GetObject("svgWebApi.SvgImage")));
            this.svgWebApi.TabIndex = 13;
            this.svgWebApi.Text = "svgWebApi";
            // 
            // lblNot
            // 
            this.lblNot.Appearance.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNot.Appearance.Options.UseFont = true;
            this.lblNot.Location = new System.Drawing.Point(39, 96);
            this.lblNot.Name = "lblNot";
            this.lblNot.Size = new System.Drawing.Size(277, 19);
            this.lblNot.TabIndex = 14;
            this.lblNot.Text = "";
            // 
            // svgLocal
            // 
            this.svgLocal.Location = new System.Drawing.Point(178, 124);
            this.svgLocal.Name = "svgLocal";
            this.svgLocal.Size = new System.Drawing.Size(16, 16);
            this.svgLocal.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.svgLocal.SvgImage = ((SvgImage)(resources.GetObject("svgLocal.SvgImage")));
            this.svgLocal.TabIndex = 15;
            this.svgLocal.Text = "svgLocal";
            // 
            // infoWebService
            // 
            this.infoWebService.Cursor = Cursors.Help;
            this.infoWebService.Location = new System.Drawing.Point(328, 96);
            this.infoWebService.Name = "infoWebService";
            this.infoWebService.Size = new System.Drawing.Size(16, 16);
            this.infoWebService.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.infoWebService.SvgImage = ((SvgImage)(resources.GetObject("infoWebService.SvgImage")));
            this.infoWebService.TabIndex = 16;
            this.infoWebService.Text = "infoWebService";
            this.infoWebService.Click += new System.EventHandler(this.kgLogin_LicenseEvent);
            // 
            // toolTipController1
            // 
            this.toolTipController1.KeepWhileHovered = true;
            // 
            // lblWebConnectionDetails
            // 
            this.lblWebConnectionDetails.Appearance.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWebConnectionDetails.Appearance.Options.UseFont = true;
            this.lblWebConnectionDetails.Location = new System.Drawing.Point(39, 166);
            this.lblWebConnectionDetails.Name = "lblWebConnectionDetails";
            this.lblWebConnectionDetails.Size = new System.Drawing.Size(177, 19);
            this.lblWebConnectionDetails.TabIndex = 17;
            this.lblWebConnectionDetails.Text = "";
            // 
            // tcLogin
            // 
            this.tcLogin.Controls.Add(this.tpWeb);
            this.tcLogin.Controls.Add(this.tpLocal);
            this.tcLogin.Location = new System.Drawing.Point(39, 185);
            this.tcLogin.Name = "tcLogin";
            this.tcLogin.SelectedIndex = 0;
            this.tcLogin.Size = new System.Drawing.Size(647, 141);
            this.tcLogin.TabIndex = 21;
            // 
            // tpWeb
            // 
            this.tpWeb.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.tpWeb.Controls.Add(this.svgWebPassword);
            this.tpWeb.Controls.Add(this.svgWebUsername);
            this.tpWeb.Controls.Add(this.svgWebDbName);
            this.tpWeb.Controls.Add(this.svgWebUrl);
            this.tpWeb.Controls.Add(this.infoWebPassword);
            this.tpWeb.Controls.Add(this.lblWebUrl);
            this.tpWeb.Controls.Add(this.infoWebUsername);
            this.tpWeb.Controls.Add(this.txtWebUsername);
            this.tpWeb.Controls.Add(this.infoWebDbName);
            this.tpWeb.Controls.Add(this.lblWebUsername);
            this.tpWeb.Controls.Add(this.infoWebUrl);
            this.tpWeb.Controls.Add(this.txtWebPassword);
            this.tpWeb.Controls.Add(this.txtDbName);
            this.tpWeb.Controls.Add(this.lblWebPassword);
            this.tpWeb.Controls.Add(this.lblDbName);
            this.tpWeb.Controls.Add(this.txtWebUrl);
            this.tpWeb.Location = new System.Drawing.Point(4, 22);
            this.tpWeb.Name = "tpWeb";
            this.tpWeb.Padding = new System.Windows.Forms.Padding(3);
            this.tpWeb.Size = new System.Drawing.Size(639, 115);
            this.tpWeb.TabIndex = 0;
            this.tpWeb.Text = "";
            // 
            // svgWebPassword
            // 
            this.svgWebPassword.Location = new System.Drawing.Point(11, 82);
            this.svgWebPassword.Name = "svgWebPassword";
            this.svgWebPassword.Size = new System.Drawing.Size(16, 16);
            this.svgWebPassword.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.svgWebPassword.SvgImage = ((SvgImage)(resources.GetObject("svgWebPassword.SvgImage")));
            this.svgWebPassword.TabIndex = 24;
            this.svgWebPassword.Text = "svgWebPassword";
            // 
            // svgWebUsername
            // 
            this.svgWebUsername.Location = new System.Drawing.Point(11, 55);
            this.svgWebUsername.Name = "svgWebUsername";
            this.svgWebUsername.Size = new System.Drawing.Size(16, 16);
            this.svgWebUsername.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.svgWebUsername.SvgImage = ((SvgImage)(resources.GetObject("svgWebUsername.SvgImage")));
            this.svgWebUsername.TabIndex = 23;
            this.svgWebUsername.Text = "svgWebUsername";
            // 
            // svgWebDbName
            // 
            this.svgWebDbName.Location = new System.Drawing.Point(11, 29);
            this.svgWebDbName.Name = "svgWebDbName";
            this.svgWebDbName.Size = new System.Drawing.Size(16, 16);
            this.svgWebDbName.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.svgWebDbName.SvgImage = ((SvgImage)(resources.GetObject("svgWebDbName.SvgImage")));
            this.svgWebDbName.TabIndex = 22;
            this.svgWebDbName.Text = "svgWebDbName";
            // 
            // svgWebUrl
            // 
            this.svgWebUrl.Location = new System.Drawing.Point(11, 4);
            this.svgWebUrl.Name = "svgWebUrl";
            this.svgWebUrl.Size = new System.Drawing.Size(16, 16);
            this.svgWebUrl.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.svgWebUrl.SvgImage = ((SvgImage)(resources.GetObject("svgWebUrl.SvgImage")));
            this.svgWebUrl.TabIndex = 21;
            this.svgWebUrl.Text = "svgWebUrl";
            // 
            // infoWebPassword
            // 
            this.infoWebPassword.Cursor = Cursors.Help;
            this.infoWebPassword.Location = new System.Drawing.Point(598, 83);
            this.infoWebPassword.Name = "infoWebPassword";
            this.infoWebPassword.Size = new System.Drawing.Size(16, 16);
            this.infoWebPassword.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.infoWebPassword.SvgImage = ((SvgImage)(resources.GetObject("infoWebPassword.SvgImage")));
            this.infoWebPassword.TabIndex = 20;
            this.infoWebPassword.Text = "infoWebPassword";
            // 
            // lblWebUrl
            // 
            this.lblWebUrl.Appearance.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWebUrl.Appearance.Options.UseFont = true;
            this.lblWebUrl.Location = new System.Drawing.Point(36, 6);
            this.lblWebUrl.Name = "lblWebUrl";
            this.lblWebUrl.Size = new System.Drawing.Size(34, 19);
            this.lblWebUrl.TabIndex = 1;
            this.lblWebUrl.Text = "";
            // 
            // infoWebUsername
            // 
            this.infoWebUsername.Cursor = Cursors.Help;
            this.infoWebUsername.Location = new System.Drawing.Point(598, 56);
            this.infoWebUsername.Name = "infoWebUsername";
            this.infoWebUsername.Size = new System.Drawing.Size(16, 16);
            this.infoWebUsername.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.infoWebUsername.SvgImage = ((SvgImage)(resources.GetObject("infoWebUsername.SvgImage")));
            this.infoWebUsername.TabIndex = 19;
            this.infoWebUsername.Text = "infoWebUsername";
            // 
            // txtWebUsername
            // 
            this.txtWebUsername.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtWebUsername.Location = new System.Drawing.Point(150, 55);
            this.txtWebUsername.Name = "txtWebUsername";
            this.txtWebUsername.Size = new System.Drawing.Size(425, 20);
            this.txtWebUsername.TabIndex = 2;
            // 
            // infoWebDbName
            // 
            this.infoWebDbName.Cursor = Cursors.Help;
            this.infoWebDbName.Location = new System.Drawing.Point(598, 31);
            this.infoWebDbName.Name = "infoWebDbName";
            this.infoWebDbName.Size = new System.Drawing.Size(16, 16);
            this.infoWebDbName.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.infoWebDbName.SvgImage = ((SvgImage)(resources.GetObject("infoWebDbName.SvgImage")));
            this.infoWebDbName.TabIndex = 18;
            this.infoWebDbName.Text = "infoWebDbName";
            // 
            // lblWebUsername
            // 
            this.lblWebUsername.Appearance.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWebUsername.Appearance.Options.UseFont = true;
            this.lblWebUsername.Location = new System.Drawing.Point(36, 58);
            this.lblWebUsername.Name = "lblWebUsername";
            this.lblWebUsername.Size = new System.Drawing.Size(80, 19);
            this.lblWebUsername.TabIndex = 1;
            this.lblWebUsername.Text = "";
            // 
            // infoWebUrl
            // 
            this.infoWebUrl.Cursor = Cursors.Help;
            this.infoWebUrl.Location = new System.Drawing.Point(598, 4);
            this.infoWebUrl.Name = "infoWebUrl";
            this.infoWebUrl.Size = new System.Drawing.Size(16, 16);
            this.infoWebUrl.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.infoWebUrl.SvgImage = ((SvgImage)(resources.GetObject("infoWebUrl.SvgImage")));
            this.infoWebUrl.TabIndex = 17;
            this.infoWebUrl.Text = "infoWebUrl";
            // 
            // txtWebPassword
            // 
            this.txtWebPassword.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtWebPassword.Location = new System.Drawing.Point(150, 82);
            this.txtWebPassword.Name = "txtWebPassword";
            this.txtWebPassword.Properties.UseSystemPasswordChar = true;
            this.txtWebPassword.Size = new System.Drawing.Size(425, 20);
            this.txtWebPassword.TabIndex = 3;
            // 
            // txtDbName
            // 
            this.txtDbName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtDbName.Location = new System.Drawing.Point(150, 29);
            this.txtDbName.Name = "txtDbName";
            this.txtDbName.Size = new System.Drawing.Size(425, 20);
            this.txtDbName.TabIndex = 1;
            // 
            // lblWebPassword
            // 
            this.lblWebPassword.Appearance.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWebPassword.Appearance.Options.UseFont = true;
            this.lblWebPassword.Location = new System.Drawing.Point(36, 85);
            this.lblWebPassword.Name = "lblWebPassword";
            this.lblWebPassword.Size = new System.Drawing.Size(76, 19);
            this.lblWebPassword.TabIndex = 1;
            this.lblWebPassword.Text = "";
            // 
            // lblDbName
            // 
            this.lblDbName.Appearance.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDbName.Appearance.Options.UseFont = true;
            this.lblDbName.Location = new System.Drawing.Point(36, 32);
            this.lblDbName.Name = "lblDbName";
            this.lblDbName.Size = new System.Drawing.Size(89, 19);
            this.lblDbName.TabIndex = 7;
            this.lblDbName.Text = "";
            // 
            // txtWebUrl
            // 
            this.txtWebUrl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtWebUrl.Location = new System.Drawing.Point(150, 3);
            this.txtWebUrl.Name = "txtWebUrl";
            this.txtWebUrl.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
            this.txtWebUrl.Size = new System.Drawing.Size(425, 20);
            this.txtWebUrl.TabIndex = 0;
            // 
            // tpLocal
            // 
            this.tpLocal.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.tpLocal.Controls.Add(this.infoLocalPassword);
            this.tpLocal.Controls.Add(this.infoLocalUsername);
            this.tpLocal.Controls.Add(this.infoLocalDbLocation);
            this.tpLocal.Controls.Add(this.svgPassword);
            this.tpLocal.Controls.Add(this.svgUsername);
            this.tpLocal.Controls.Add(this.svgDbLocation);
            this.tpLocal.Controls.Add(this.btnBrowse);
            this.tpLocal.Controls.Add(this.lblPassword);
            this.tpLocal.Controls.Add(this.lblDbLocation);
            this.tpLocal.Controls.Add(this.lblUsername);
            this.tpLocal.Controls.Add(this.txtDbLocation);
            this.tpLocal.Controls.Add(this.txtPassword);
            this.tpLocal.Controls.Add(this.txtUsername);
            this.tpLocal.ForeColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.tpLocal.Location = new System.Drawing.Point(4, 22);
            this.tpLocal.Name = "tpLocal";
            this.tpLocal.Padding = new System.Windows.Forms.Padding(3);
            this.tpLocal.Size = new System.Drawing.Size(639, 115);
            this.tpLocal.TabIndex = 1;
            this.tpLocal.Text = "";
            // 
            // infoLocalPassword
            // 
            this.infoLocalPassword.Cursor = Cursors.Help;
            this.infoLocalPassword.Location = new System.Drawing.Point(569, 60);
            this.infoLocalPassword.Name = "infoLocalPassword";
            this.infoLocalPassword.Size = new System.Drawing.Size(16, 16);
            this.infoLocalPassword.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.infoLocalPassword.SvgImage = ((SvgImage)(resources.GetObject("infoLocalPassword.SvgImage")));
            this.infoLocalPassword.TabIndex = 29;
            this.infoLocalPassword.Text = "infoLocalPassword";
            // 
            // infoLocalUsername
            // 
            this.infoLocalUsername.Cursor = Cursors.Help;
            this.infoLocalUsername.Location = new System.Drawing.Point(569, 33);
            this.infoLocalUsername.Name = "infoLocalUsername";
            this.infoLocalUsername.Size = new System.Drawing.Size(16, 16);
            this.infoLocalUsername.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.infoLocalUsername.SvgImage = ((SvgImage)(resources.GetObject("infoLocalUsername.SvgImage")));
            this.infoLocalUsername.TabIndex = 28;
            this.infoLocalUsername.Text = "infoLocalUsername";
            // 
            // infoLocalDbLocation
            // 
            this.infoLocalDbLocation.Cursor = Cursors.Help;
            this.infoLocalDbLocation.Location = new System.Drawing.Point(606, 5);
            this.infoLocalDbLocation.Name = "infoLocalDbLocation";
            this.infoLocalDbLocation.Size = new System.Drawing.Size(16, 16);
            this.infoLocalDbLocation.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.infoLocalDbLocation.SvgImage = ((SvgImage)(resources.GetObject("infoLocalDbLocation.SvgImage")));
            this.infoLocalDbLocation.TabIndex = 27;
            this.infoLocalDbLocation.Text = "infoLocalDbLocation";
            // 
            // svgPassword
            // 
            this.svgPassword.Location = new System.Drawing.Point(11, 60);
            this.svgPassword.Name = "svgPassword";
            this.svgPassword.Size = new System.Drawing.Size(16, 16);
            this.svgPassword.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.svgPassword.SvgImage = ((SvgImage)(resources.GetObject("svgPassword.SvgImage")));
            this.svgPassword.TabIndex = 26;
            this.svgPassword.Text = "svgPassword";
            // 
            // svgUsername
            // 
            this.svgUsername.Location = new System.Drawing.Point(11, 33);
            this.svgUsername.Name = "svgUsername";
            this.svgUsername.Size = new System.Drawing.Size(16, 16);
            this.svgUsername.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.svgUsername.SvgImage = ((SvgImage)(resources.GetObject("svgUsername.SvgImage")));
            this.svgUsername.TabIndex = 25;
            this.svgUsername.Text = "svgUsername";
            // 
            // svgDbLocation
            // 
            this.svgDbLocation.Location = new System.Drawing.Point(11, 5);
            this.svgDbLocation.Name = "svgDbLocation";
            this.svgDbLocation.Size = new System.Drawing.Size(16, 16);
            this.svgDbLocation.SizeMode = DevExpress.XtraEditors.SvgImageSizeMode.Zoom;
            this.svgDbLocation.SvgImage = ((SvgImage)(resources.GetObject("svgDbLocation.SvgImage")));
            this.svgDbLocation.TabIndex = 23;
            this.svgDbLocation.Text = "svgDbLocation";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(563, 1);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(36, 23);
            this.btnBrowse.TabIndex = 9999;
            this.btnBrowse.Text = "";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.Appearance.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Appearance.ForeColor = System.Drawing.Color.FromArgb(72, 70, 68);
            this.lblPassword.Appearance.Options.UseFont = true;
            this.lblPassword.Appearance.Options.UseForeColor = true;
            this.lblPassword.Location = new System.Drawing.Point(35, 61);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(76, 19);
            this.lblPassword.TabIndex = 1;
            this.lblPassword.Text = "";
            // 
            // lblDbLocation
            // 
            this.lblDbLocation.Appearance.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDbLocation.Appearance.ForeColor = System.Drawing.Color.FromArgb(72, 70, 68);
            this.lblDbLocation.Appearance.Options.UseFont = true;
            this.lblDbLocation.Appearance.Options.UseForeColor = true;
            this.lblDbLocation.Location = new System.Drawing.Point(35, 6);
            this.lblDbLocation.Name = "lblDbLocation";
            this.lblDbLocation.Size = new System.Drawing.Size(96, 19);
            this.lblDbLocation.TabIndex = 1;
            this.lblDbLocation.Text = "";
            // 
            // lblUsername
            // 
            this.lblUsername.Appearance.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsername.Appearance.ForeColor = System.Drawing.Color.FromArgb(72, 70, 68);
            this.lblUsername.Appearance.Options.UseFont = true;
            this.lblUsername.Appearance.Options.UseForeColor = true;
            this.lblUsername.Location = new System.Drawing.Point(35, 34);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(80, 19);
            this.lblUsername.TabIndex = 1;
            this.lblUsername.Text = "";
            // 
            // txtDbLocation
            // 
            this.txtDbLocation.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtDbLocation.Location = new System.Drawing.Point(157, 3);
            this.txtDbLocation.Name = "txtDbLocation";
            this.txtDbLocation.Properties.ReadOnly = true;
            this.txtDbLocation.Size = new System.Drawing.Size(400, 20);
            this.txtDbLocation.TabIndex = 0;
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(157, 58);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(400, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // txtUsername
            // 
            this.txtUsername.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtUsername.Location = new System.Drawing.Point(157, 31);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(400, 20);
            this.txtUsername.TabIndex = 2;
            // 
            // picHeader
            // 
            this.picHeader.Image = ((System.Drawing.Image)(resources.GetObject("picHeader.Image")));
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(699, 50);
            this.picHeader.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picHeader.TabIndex = 11;
            this.picHeader.TabStop = false;
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 381);
            this.Controls.Add(this.tcLogin);
            this.Controls.Add(this.lblWebConnectionDetails);
            this.Controls.Add(this.infoWebService);
            this.Controls.Add(this.svgLocal);
            this.Controls.Add(this.lblNot);
            this.Controls.Add(this.svgWebApi);
            this.Controls.Add(this.rdoLocal);
            this.Controls.Add(this.rdoActWebApi);
            this.Controls.Add(this.picHeader);
            this.Controls.Add(this.rdoWeb);
            this.Controls.Add(this.lblLoginMessage);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnLogin);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.IconOptions.Image = Properties.Resources.AppIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.LoginForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.svgWebApi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgLocal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoWebService)).EndInit();
            this.tcLogin.ResumeLayout(false);
            this.tpWeb.ResumeLayout(false);
            this.tpWeb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWebPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoWebDbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoWebUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDbName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWebUrl.Properties)).EndInit();
            this.tpLocal.ResumeLayout(false);
            this.tpLocal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoLocalPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLocalUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgDbLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoWebPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoWebUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWebUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgWebPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgWebUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgWebDbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgWebUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLocalDbLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.svgPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDbLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
