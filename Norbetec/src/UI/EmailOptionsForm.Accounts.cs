/*
 * Drives the accounts and SMTP settings pages of the email options form. On load it fills the
 * settings controls from EmailOptions and sets the tooltips. It then starts LoadAccounts without
 * waiting; that method reads the token manager config and lists the completed Google or Microsoft
 * sign-ins, with the active one checked. Choosing a listed account writes its position back as
 * ActiveConfigIndex, and ShowStatus shows a timed message on whichever page is open. The SMTP
 * radio buttons and the port spinner keep each other in step through the standard port numbers.
 */
using Automation.SmartNotice.Mail;
using Norbetec.Classes;
using Norbetec.Common;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Logging;
using Norbetec.Localization;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Norbetec.Api;
using EVLEVAN.OAuth.GmailOAuth;
using EVLEVAN.OAuth.Events;
using EVLEVAN.OAuth.Enums;
using System.Security.Policy;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Layout;
using EVLEVAN.OAuth.MSGraphMail;
using EVLEVAN.OAuth;

namespace Norbetec.UI
{
    public partial class EmailOptionsForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public EmailOptionsForm()
        {
            InitializeComponent();
        }

        private void EmailOptionsForm_Load(object sender, EventArgs e)
        {
            ApplyLocalization();
            LoadToolips();
            _ = LoadAccounts(); // Not awaited explicitly. It should run asynchronously, and will return once results are filled.
        }

        private void ApplyLocalization()
        {
            this.Text = Strings.Email_Options_Window_Title;
            navigationCtrl.AccessibleName =  Strings.Email_Options_Page1_TabNav_Title;
            pageAccounts.Text =  Strings.Email_Options_Page1_TabNav_Title;
            pageSettings.Text =  Strings.Email_Options_Page2_TabNav_Title;
            // Selecting the accounts tab here matters because ShowStatus picks its panel from the
            // selected tab, so errors from LoadAccounts appear beside the account list.
            navigationCtrl.SelectedTab = pageAccounts;
            
            txtUsername.EditValue = EmailOptions.EmailUsername;
            txtReplyName.EditValue = EmailOptions.FullName;
            txtReplyAddress.EditValue = EmailOptions.EmailAddress;

            txtHostname.EditValue = EmailOptions.SMTPServer;
            // The password is held encrypted in EmailOptions and is decrypted only to show it in
            // the field.
            txtPassword.EditValue = ConfigManager.Decrypt(EmailOptions.EmailPassword);
            spinPort.Value = EmailOptions.SMTPPort;
            txtStartTime.Time = EmailOptions.StartTime;
            rdbSSL.Checked = EmailOptions.UseSSL;
            rdbTLS.Checked = EmailOptions.UseTLS;
        }

        async private Task ShowStatus(string status, bool isError = true)
        {
            // The tab indexes are captured before the wait so they can be put back when the
            // message is cleared.
            int originalProgressTabIndex = lblProgress.TabIndex;
            int originalAccountTabIndex = lblAccountsStatus.TabIndex;
            if (navigationCtrl.SelectedTab == pageAccounts)
            {
                txtAccountPanel.Visible = true;
                lblAccountsStatus.Text = status;
                lblAccountsStatus.ForeColor = isError ? System.Drawing.Color.Red : System.Drawing.Color.FromArgb(15, 132, 252);
                lblAccountsStatus.BringToFront();
                await Task.Delay(5000);
                // The message is cleared only if no newer one replaced it during the wait.
                // Example: one call at 0 s and another at 2 s; at 5 s the first sees different
                // text and leaves it, and at 7 s the second clears it.
                if (lblAccountsStatus.Text == status)
                {
                    lblAccountsStatus.Text = string.Empty;
                    txtAccountPanel.Visible = false;
                    lblAccountsStatus.TabIndex = originalAccountTabIndex;
                }
            }
            else
            {
                progressPanel.Visible = true;
                lblProgress.Text = status;
                lblProgress.ForeColor = isError ? System.Drawing.Color.Red : System.Drawing.Color.FromArgb(15, 132, 252);
                progressPanel.BringToFront();
                await Task.Delay(5000);
                if (lblProgress.Text == status)
                {
                    lblProgress.Text = string.Empty;
                    progressPanel.Visible = false;
                    lblProgress.TabIndex = originalProgressTabIndex;
                }
            }
        }

        async private Task LoadAccounts()
        {
            try
            {
                // BeginUpdate pairs with EndUpdate in finally, so layout updates resume even when
                // loading throws.
                dataLayoutControl.BeginUpdate();
                chkAccounts.Properties.Items.Clear();
                var config = new TokenManager("kt-api-token-manager").LoadConfig();

                // i counts only completed entries, so item numbers are positions among completed
                // accounts, not ConfigMap positions. Example: values completed, something else,
                // completed give items 0 and 1, and ActiveConfigIndex 1 checks the second.
                int i = 0;
                foreach (var kvp in config.ConfigMap)
                {
                    if (kvp.Value == "Google_OAuth_Completed")
                    {
                        chkAccounts.Properties.Items.Add($"{OAuthType.Google},{i}", i == config.ActiveConfigIndex ? CheckState.Checked : CheckState.Unchecked);
                        i++;
                    } else if (kvp.Value == "Microsoft_OAuth_Completed")
                    {
                        chkAccounts.Properties.Items.Add($"{OAuthType.Microsoft},{i}", i == config.ActiveConfigIndex ? CheckState.Checked : CheckState.Unchecked);
                        i++;
                    }
                }
                // With no completed account, plain Google and Microsoft choices are offered, with
                // no number and no check.
                if (i == 0)
                {
                    chkAccounts.Properties.Items.Add(($"{OAuthType.Google}").ToString());
                    chkAccounts.Properties.Items.Add(($"{OAuthType.Microsoft}").ToString());
                }
                chkAccounts.Enabled = true;
            }
            catch (Exception ex)
            {
                chkAccounts.Properties.Items.Clear();
                chkAccounts.Enabled = false;
                // ShowStatus is awaited, so the fallback choices are added, and EndUpdate runs,
                // only after its five-second display ends.
                await ShowStatus(Strings.Email_Options_Tokens_Not_Found_Login_Required);
                chkAccounts.Properties.Items.Add(($"{OAuthType.Google}").ToString());
                chkAccounts.Properties.Items.Add(($"{OAuthType.Microsoft}").ToString());
            }
            finally
            {
                dataLayoutControl.EndUpdate();
            }
        }

        /// <summary>
        /// The list holds one item per completed account, in ConfigMap order, as LoadAccounts
        /// numbers them. The active index is saved only when SelectedIndex is one of those items,
        /// not one of the plain sign-in choices.
        /// </summary>
        async void chkAccount_OnChecked(object sender, EventArgs e)
        {
            try
            {
                dataLayoutControl.BeginUpdate();
                var stringChkValue = Enum.GetName(typeof(OAuthType), chkAccounts.SelectedIndex);
                var config = new TokenManager("kt-api-token-manager").LoadConfig();
                // Example: a ConfigMap holding two completed values and one other value gives a
                // count of 2, so only indexes 0 and 1 are saved. With the fallback list the count
                // is 0, and nothing is written.
                if(chkAccounts.SelectedIndex >= 0 && chkAccounts.SelectedIndex < config.ConfigMap.Values.Count(v => v == "Google_OAuth_Completed" || v == "Microsoft_OAuth_Completed"))
                {
                    config.ActiveConfigIndex = chkAccounts.SelectedIndex;
                    var hasSaved = new TokenManager("kt-api-token-manager").SaveConfig(config);
                    // Passing isError as false shows the message in blue instead of red.
                    await ShowStatus(Strings.Email_Options_Progress_Done_Loading_Accounts, false);
                }
                dataLayoutControl.EndUpdate();

            } catch
            {
                // Any failure is swallowed, but EndUpdate still runs so the layout is not left in
                // update mode.
                dataLayoutControl.EndUpdate();
            }
        }

        

        private void LoadToolips()
        {
            string tooltip;

           
            // The verbatim string keeps its line breaks: a title line, a blank line, then a detail
            // line led by a dash.
            tooltip = $@"{Strings.Email_Options_Page1_1_Misc_Username}:

- {Strings.Email_Options_Page1_1_Misc_Username_Full}";
            ToolTipHelper.SetControlToolTip(imgquestionpage1col1row1, tooltip);

            tooltip = Strings.Email_Options_LoadToolip_OAuth_Type;
            ToolTipHelper.SetControlToolTip(imageInfoOAuth, tooltip);

           
        }

        private void ApplyChanges(){
            //Save OAuth Settings
            var config = new TokenManager("kt-api-token-manager").LoadConfig();
            
            // The config is reloaded before writing so that only ActiveConfigIndex changes. The
            // list's current SelectedIndex is stored as it is.
            config.ActiveConfigIndex = chkAccounts.SelectedIndex;

            var hasSaved = new TokenManager("kt-api-token-manager").SaveConfig(config);
        }

        #region Settings Accounts
        private void ebcBasics_EnabledChanged(object sender, EventArgs e)
        {
            if (IsReady && ebcBasics.Enabled == true)
            {
                // A default port is filled in only when none is set, and it matches the chosen
                // security mode: TLS gets 587, SSL gets 465, plain gets 25.
                if (spinPort.Value == 0)
                {
                    if (rdbTLS.Checked)
                    {
                        spinPort.Value = 587;
                    }
                    else if (rdbSSL.Checked)
                    {
                        spinPort.Value = 465;
                    }
                    else if (rdbStd.Checked)
                    {
                        spinPort.Value = 25;
                    }
                }
            }
        }

        /// <summary>
        /// Checking a security option overwrites any port with that mode's standard one.
        /// </summary>
        private void rdbSSLTLS_CheckedChanged(object sender, EventArgs e)
        {
            if (IsReady)
            {
                if (rdbSSL.Checked)
                {
                    spinPort.Value = 465;
                }
                else if (rdbTLS.Checked)
                {
                    spinPort.Value = 587;
                }
            }
        }

        private void rdbStd_CheckedChanged(object sender, EventArgs e)
        {
            if (IsReady)
            {
                spinPort.Value = 25;
            }
        }

        private void spinPort_EditValueChanged(object sender, EventArgs e)
        {
            if (IsReady)
            {
                // Only the three standard ports move the radio selection; any other port leaves it
                // unchanged. The radio handlers then set the same port again, so the two controls
                // stay in step without changing the value.
                if ((int)spinPort.Value == 465)
                {
                    rdbSSL.Checked = true;
                }
                else if ((int)spinPort.Value == 587)
                {
                    rdbTLS.Checked = true;
                }
                else if ((int)spinPort.Value == 25)
                {
                    rdbStd.Checked = true;
                }
            }
        }
        #endregion
    }
}
