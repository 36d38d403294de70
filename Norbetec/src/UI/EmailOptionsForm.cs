/*
 * Edits a Settings object's EmailOptions: delivery type (plain SMTP, Google or Office 365),
 * addresses, credentials, server, port and check schedule. Callers set Config or EmailOptions
 * before the form loads. Load copies the options into the controls and reads stored OAuth tokens.
 * OK writes the controls back into the same EmailOptions object and sets DialogResult to Yes,
 * while Cancel closes without writing. Test builds a MailProcessor from the current field values,
 * leaving the user name box offers a server found by MX lookup, and the Gmail and Outlook sign-in
 * buttons run an OAuthFramework flow whose completion saves the returned tokens through
 * TokenManager.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using Automation.SmartNotice.Mail;
using DnsClient;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using EVLEVAN.OAuth;
using EVLEVAN.OAuth.Enums;
using EVLEVAN.OAuth.Events;
using Norbetec.Components;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.UI.Forms;
using Security = Norbetec.Config.ConfigManager;
using OAuthTokens = Norbetec.Config.OAuthTokens;

namespace Norbetec.UI
{
    public partial class EmailOptionsForm : RibbonForm
    {
        public const string serviceName = "Norbetec.Service";

        /// <summary>
        /// Replaced by a new instance on every sign-in click, so only the latest flow and its
        /// subscribed completion handler are kept here.
        /// </summary>
        private OAuthFramework oAuthFramework;
        /// <summary>
        /// Starts as an empty instance, so it is never null; Load replaces it with stored tokens
        /// and each completed sign-in replaces it again.
        /// </summary>
        private OAuthTokens oAuthTokens = new OAuthTokens();
        /// <summary>
        /// Shared with the caller: OK changes this object in place rather than a copy.
        /// </summary>
        private EmailOptions emailOptions;
        private Settings config;

        private IContainer components;
        private TextBox tbFrom;
        private TextBox tbUserName;
        private LabelControl labelControl1;
        private TextBox tbPassword;
        private LabelControl labelControl2;
        private TextBox tbServer;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private RadioButton lbnSmtp25;
        private RadioButton lbnSmtp465;
        private RadioButton lbnSmtp587;
        private NumericUpDown nudPort;
        private LabelControl labelControl5;
        private LabelControl labelControl6;
        private NumericUpDown trbCheckOften;
        private LabelControl labelControl7;
        private TimeEdit tmLastCheckTime;
        private TablessControl tcEmailType;
        private TabPage tpSmtp;
        private TabPage tpGmail;
        private RadioButton lbnOutlook;
        private RadioButton lbnGmail;
        private RadioButton lbnSmtp;
        private TabPage tpOutlook;
        private SimpleButton simpleButton1;
        private Button btnGmailCancel;
        private ProgressPanel ppGmail;
        private Button btnOutlookCancel;
        private ProgressPanel ppOutlook;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        private PictureBox pictureBox1;
        private LabelControl labelControl8;
        private TextBox tbTo;
        private LabelControl labelControl9;
        private LabelControl labelControl10;
        private LabelControl labelControl11;
        private SvgImageBox svgImageBox1;
        private SvgImageBox svgImageBox2;
        private SvgImageBox svgImageBox3;
        private SvgImageBox svgOutlook;
        private SimpleButton simpleButton4;
        private SvgImageBox svgSmtp;
        private SimpleButton simpleButton5;
        private SimpleButton simpleButton6;
        private RibbonControl ribbonControl1;
        private LabelControl labelControl12;
        private LabelControl labelControl13;
        private LabelControl labelControl14;

        public EmailOptionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting this directly bypasses Config; either way it must be non-null before the form
        /// loads, since Load and OK dereference it.
        /// </summary>
        public EmailOptions EmailOptions
        {
            get { return emailOptions; }
            set { emailOptions = value; }
        }

        /// <summary>
        /// The settings whose EmailOptions the dialog edits.
        /// </summary>
        public Settings Config
        {
            get { return config; }
            set
            {
                // value is dereferenced here, so assigning null throws NullReferenceException.
                config = value;
                emailOptions = value.EmailOptions;
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void EmailOptionsForm_Load(object sender, EventArgs e)
        {
            // Any failure here, including a null EmailOptions, shows an error box, and the
            // controls after the failing step stay unfilled.
            try
            {
                SetSvgImages();

                // The controls keep these loaded values until the user edits them; OK and Test
                // read whatever the controls hold then.
                tbTo.Text = EmailOptions.EmailToAddress;
                tbFrom.Text = EmailOptions.EmailFromAddress;
                tbUserName.Text = EmailOptions.EmailUserName;
                tbServer.Text = EmailOptions.EmailServer;

                // The password is kept encrypted in the options; it is decrypted for display here
                // and encrypted again in btnOk_Click.
                tbPassword.Text = Security.Decrypt(EmailOptions.EmailPassword);

                nudPort.Value = EmailOptions.EmailPort;
                tmLastCheckTime.EditValue = EmailOptions.LastEmailCheckTime;

                // Only the 465 and 587 radios are set from the flags; the 25 radio is not touched
                // here. Because these are set in code and not focused, lbnSmtpPort_CheckedChanged
                // leaves nudPort at the saved value.
                lbnSmtp465.Checked = EmailOptions.EmailUseSsl;
                lbnSmtp587.Checked = EmailOptions.EmailUseTls;

                trbCheckOften.Value = EmailOptions.EmailMinuteInterval;

                // Exactly one of these becomes true for each of the three known types; any other
                // EmailType leaves all three unchecked.
                lbnSmtp.Checked = EmailOptions.EmailType == EmailType.SMTP;
                lbnGmail.Checked = EmailOptions.EmailType == EmailType.Google;
                lbnOutlook.Checked = EmailOptions.EmailType == EmailType.Office365;

                var oAuthTokenManager = new TokenManager();
                // A null result from the token store falls back to an empty token set, so the
                // field stays non-null.
                oAuthTokens = oAuthTokenManager.GetOAuthTokens() ?? new OAuthTokens();
            }
            catch (Exception ex)
            {
                MessageBox.Show("" + ex.Message, @"",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetSvgImages()
        {
            svgOutlook.SvgImage = Properties.Resources.svg_Outlook;
            svgSmtp.SvgImage = Properties.Resources.svg_Smtp;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                ShowWaitForm();

                // The test always runs as plain SMTP with an empty access token, whatever delivery
                // type is selected, and uses the unsaved values now in the fields.
                var processor = new MailProcessor();
                processor.MailFromString = tbFrom.Text.Trim();
                processor.MailUserName = tbUserName.Text.Trim();
                processor.MailServerString = tbServer.Text.Trim();
                processor.MailToString = tbTo.Text.Trim();
                processor.MailPassword = tbPassword.Text.Trim();
                processor.Port = (int)nudPort.Value;
                processor.EmailType = EmailType.SMTP;
                processor.AccessToken = "";

                var p = processor;
                // Initialize runs before the Test calls on the same instance that later supplies
                // EmailException to the error dialog.
                p.Initialize();
                // The sender test sends the test message to the recipient through the server, so a
                // wrong sender, recipient or server fails it; only then are the recipient and then
                // the server tested, to tell which. If both pass, the detailed EmailException is
                // shown.
                if (!p.TestFromSettings())
                {
                    if (!p.TestToSettings())
                    {
                        MessageBox.Show("", Application.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    else if (!p.TestServerSettings())
                    {
                        MessageBox.Show("", Application.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The using declaration disposes the error dialog when this else block
                        // ends.
                        using var frmerror = new EmailErrorForm();
                        frmerror.Text = "";
                        frmerror.EmailException = p.EmailException;
                        frmerror.ShowDialog();
                    }
                }
                else
                {
                    MessageBox.Show("", "", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after success, failure or an exception, so the wait form opened at the
                // start is closed in every case.
                CloseWaitForm();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Google and Office 365 need a user name; SMTP accepts an empty one. Returning here
            // leaves EmailOptions unchanged and the dialog open.
            if (lbnOutlook.Checked && string.IsNullOrEmpty(tbUserName.Text.Trim()))
            {
                MessageBox.Show("", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (lbnGmail.Checked && string.IsNullOrEmpty(tbUserName.Text.Trim()))
            {
                MessageBox.Show("", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            EmailOptions.EmailFromAddress = tbFrom.Text.Trim();
            EmailOptions.EmailServer = tbServer.Text.Trim();
            EmailOptions.EmailToAddress = tbTo.Text.Trim();
            EmailOptions.EmailUserName = tbUserName.Text.Trim();
            EmailOptions.EmailPassword = Security.Encrypt(tbPassword.Text.Trim());
            // Converts the NumericUpDown decimal through its string form; for example 587 becomes
            // "587" and then 587.
            EmailOptions.EmailPort = Convert.ToInt32(nudPort.Value.ToString());
            EmailOptions.EmailUseSsl = lbnSmtp465.Checked;
            EmailOptions.EmailUseTls = lbnSmtp587.Checked;
            EmailOptions.LastEmailCheckTime = tmLastCheckTime.Time;
            EmailOptions.EmailMinuteInterval = (int)trbCheckOften.Value;

            // If no type radio is checked, EmailType keeps its previous value.
            if (lbnSmtp.Checked)
            {
                EmailOptions.EmailType = EmailType.SMTP;
            }
            else if (lbnOutlook.Checked)
            {
                EmailOptions.EmailType = EmailType.Office365;
            }
            else if (lbnGmail.Checked)
            {
                EmailOptions.EmailType = EmailType.Google;
            }

            // Setting DialogResult on a modal form closes it; callers can test for Yes to know the
            // options were written.
            DialogResult = DialogResult.Yes;
        }

        private void tbUserName_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbFrom.Text.Trim()))
            {
                try
                {
                    // The DNS query runs synchronously on the UI thread, so the form waits for the
                    // reply.
                    string[] servers = GetMailServers(new MailAddress(tbUserName.Text.Trim()).Host);

                    if (servers.Length == 0)
                    {
                        MessageBox.Show("", Application.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    else if (MessageBox.Show("" + servers[0] + "", Application.ProductName,
                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Only the most preferred server is offered, and the server box is
                        // overwritten only when the user answers Yes.
                        tbServer.Text = servers[0];
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("" + ex.Message, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void lbnSmtp_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void lbnEmailType_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the page matching the checked type; if none is checked, the current page
            // stays.
            if (lbnSmtp.Checked)
            {
                tcEmailType.SelectedTab = tpSmtp;
            }
            else if (lbnGmail.Checked)
            {
                tcEmailType.SelectedTab = tpGmail;
            }
            else if (lbnOutlook.Checked)
            {
                tcEmailType.SelectedTab = tpOutlook;
            }
        }

        private void ShowGmailProgress()
        {
            // BringToFront keeps the panel above the sign-in controls it overlaps.
            ppGmail.BringToFront();
            ppGmail.Visible = true;
            btnGmailCancel.Visible = true;
        }

        private void HideGmailProgress()
        {
            ppGmail.Visible = false;
            btnGmailCancel.Visible = false;
        }

        private void ShowOutlookProgress()
        {
            ppOutlook.BringToFront();
            ppOutlook.Visible = true;
            btnOutlookCancel.Visible = true;
        }

        private void HideOutlookProgress()
        {
            ppOutlook.Visible = false;
            btnOutlookCancel.Visible = false;
        }

        private void btnOutlookSignIn_Click(object sender, EventArgs e)
        {
            ShowOutlookProgress();
            // The handler is attached before Authorize, so it is in place whenever the event is
            // raised, even during that call.
            oAuthFramework = new OAuthFramework();
            oAuthFramework.OAuthCompleted += new OAuthFramework.OAuthCompletedEventHandler(OutlookOAuthCompleted);
            oAuthFramework.Authorize(OAuthType.Outlook);
        }

        /// <summary>
        /// Google and Outlook tokens share one OAuthTokens field, so a later sign-in of either kind
        /// replaces the earlier tokens in memory.
        /// </summary>
        private void GmailOAuthCompleted(object sender, OAuthCompletedEventArgs e)
        {
            HideGmailProgress();
            oAuthTokens = ToOAuthTokens(e);
            new TokenManager().SaveOAuthTokens(oAuthTokens);
        }

        private void btnGmailSignIn_Click(object sender, EventArgs e)
        {
            ShowGmailProgress();
            oAuthFramework = new OAuthFramework();
            oAuthFramework.OAuthCompleted += new OAuthFramework.OAuthCompletedEventHandler(GmailOAuthCompleted);
            oAuthFramework.Authorize(OAuthType.Google);
        }

        private void OutlookOAuthCompleted(object sender, OAuthCompletedEventArgs e)
        {
            HideOutlookProgress();
            oAuthTokens = ToOAuthTokens(e);
            new TokenManager().SaveOAuthTokens(oAuthTokens);
        }

        /// <summary>
        /// Cancelling only hides the progress UI; oAuthFramework and its subscription stay, so a
        /// completion that still arrives runs GmailOAuthCompleted.
        /// </summary>
        private void btnGmailCancel_Click(object sender, EventArgs e)
        {
            HideGmailProgress();
        }

        /// <summary>
        /// As with Gmail, a later completion still runs OutlookOAuthCompleted after this hides the
        /// panel.
        /// </summary>
        private void btnOutlookCancel_Click(object sender, EventArgs e)
        {
            HideOutlookProgress();
        }

        /// <summary>
        /// Copies the three token fields into the configuration type; a null e.Tokens throws
        /// NullReferenceException.
        /// </summary>
        private static OAuthTokens ToOAuthTokens(OAuthCompletedEventArgs e)
        {
            return new OAuthTokens
            {
                AccessToken = e.Tokens.AccessToken,
                RefreshToken = e.Tokens.RefreshToken,
                ExpiryTime = e.Tokens.ExpiryTime
            };
        }

        /// <summary>
        /// The mail servers (MX records) of the domain, most preferred first.
        /// </summary>
        private static string[] GetMailServers(string host)
        {
            // Records are sorted by ascending Preference, since lower MX preference values come
            // first, and the trailing root dot is removed, so "mx1.host.test." becomes
            // "mx1.host.test". A domain with no MX records yields an empty array.
            return new LookupClient().Query(host, QueryType.MX).Answers.MxRecords()
                .OrderBy(mx => mx.Preference).Select(mx => mx.Exchange.Value.TrimEnd('.')).ToArray();
        }

        /// <summary>
        /// Paired with CloseWaitForm in the finally block of btnTest_Click.
        /// </summary>
        private void ShowWaitForm()
        {
            Norbetec.Common.WaitFormHelper.ShowWaitForm(this);
        }

        private void CloseWaitForm()
        {
            Norbetec.Common.WaitFormHelper.CloseWaitForm();
        }

        /// <summary>
        /// A port choice picked by the user sets the port; the radios set while loading leave the
        /// saved port as it is.
        /// </summary>
        private void lbnSmtpPort_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio = (RadioButton)sender;
            if (radio.Checked && radio.Focused)
            {
                // Maps the 465 radio to 465, the 587 radio to 587 and any other sender, the 25
                // choice, to 25.
                nudPort.Value = radio == lbnSmtp465 ? 465 : radio == lbnSmtp587 ? 587 : 25;
            }
        }
    }
}
