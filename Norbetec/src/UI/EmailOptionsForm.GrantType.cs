/*
 * Runs the OAuth side of an email options form: it starts an authorization, turns the result into
 * the application's token object, saves that object, and tests a Google or Outlook mailbox with
 * it. Choosing a grant type starts a framework whose completion event fills the shared oAuthTokens
 * field, and both test buttons need that field. Each test builds a MailProcessor from the text
 * boxes and the token credentials and runs it. If the stored expiry has passed, the test requests
 * fresh tokens and runs again. Loading the form or clicking the provider list cancels any pending
 * authorization.
 */
using System;
using System.Windows.Forms;
using AutomationTools.Extensions;
using Automation.SmartNotice.Mail;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Norbetec.Common.Utilities;
using Norbetec.Config;
using Norbetec.Config.Enums;
using EVLEVAN.OAuth;
using EVLEVAN.OAuth.Enums;
using EVLEVAN.OAuth.Events;
using Norbetec.UI.Forms;
using OAuthTokens = Norbetec.Config.OAuthTokens;

namespace Norbetec.UI
{
    public partial class EmailOptionsForm : RibbonForm
    {
        /// <summary>
        /// Runs when the framework raises AuthCompleted. The field is replaced even on failure, so
        /// a failed authorization clears earlier tokens, and the test buttons then ask for
        /// credentials.
        /// </summary>
        private void _oAuthCompleted(object sender, OAuthCompletedEventArgs e)
        {
            HideProgress();
            oAuthTokens = CreateOAuthTokens(e);
            new TokenManager().LoadObj(oAuthTokens);
        }

        /// <summary>
        /// Maps a completed authorization to the application token type and tells the user the
        /// outcome. It returns null on an error, with a message, or on a blank access token,
        /// silently.
        /// </summary>
        private OAuthTokens CreateOAuthTokens(OAuthCompletedEventArgs eventArgs)
        {
            OAuthTokens tokens = null;

            if (eventArgs.HasError)
            {
                XtraMessageBox.Show("Authorization failed: " + eventArgs.Exception, "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return tokens;
            }

            if (eventArgs.Tokens.AccessToken.IsNullOrWhiteSpace())
            {
                return null;
            }

            // Only the access token, refresh token and expiry are copied here. ClientIdAndSecret
            // and Tag are not set on this path.
            tokens = new OAuthTokens();
            {
                tokens.AccessToken = eventArgs.Tokens.AccessToken;
                tokens.RefreshToken = eventArgs.Tokens.RefreshToken;
                tokens.ExpiresAt = eventArgs.Tokens.ExpiresAt;
            }

            XtraMessageBox.Show("Authorization completed", "", MessageBoxButtons.OK, MessageBoxIcon.Information);

            return tokens;
        }

        private void _ribbonForm_Load(object sender, EventArgs e)
        {
            // Cancelling after initialization leaves no authorization running until a grant type
            // is chosen.
            InitializeForm();
            oAuthFramework.Cancel();
        }

        private void _glcEmailProvider_Click(object sender, EventArgs e)
        {
            // Hiding progress and cancelling let the user start a new selection from a clean
            // state.
            HideProgress();
            oAuthFramework.Cancel();
        }

        private void _btnGoogle_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait form is shown inside the try, so the finally block closes it on every
                // exit, including the early validation returns.
                WaitFormUtility.Show(this);

                // The null-conditional treats a missing token object and a blank access token
                // alike as no credentials.
                if ((oAuthTokens?.AccessToken).IsNullOrWhiteSpace())
                {
                    XtraMessageBox.Show("EmailOptions.enterCredentials", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The address format is checked only when the validation box is ticked.
                if (_chkGoogleValidateEmail.Checked && _txtEmailAddress.Text.NotValidEmail())
                {
                    XtraMessageBox.Show("EmailOptions.hintEmailAddress", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                MailProcessor mp;

                // The loop ends only by break, when the tokens are still valid after a run, or by
                // return, when renewal fails. For example, with ExpiresAt 10:00 and now 10:05, the
                // first run is followed by a renewal, and the second run's result is the one kept.
                while (true)
                {
                    mp = new MailProcessor
                    {
                        EmailAddress = _txtEmailAddress.Text,
                        Password = _txtPass.Text,
                        ClientIdAndSecret = oAuthTokens.ClientIdAndSecret,
                        EmailType = EmailType.Google
                    };

                    mp.Process();

                    // Expiry is checked after Process, so one run with expired tokens still
                    // happens, and its result is replaced by the retry.
                    if (DateTime.Now <= oAuthTokens.ExpiresAt)
                    {
                        break;
                    }

                    // The Tag stored by the previous renewal is passed back as the client id and
                    // secret.
                    var newTokens = CreateOAuthTokens(EmailType.Google, (string)oAuthTokens.Tag);

                    if (newTokens.IsNull())
                    {
                        XtraMessageBox.Show("EmailOptions.operationIsStopped", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    oAuthTokens = newTokens;
                }

                // A failed run opens an error form that reads the processor's error type.
                if (!mp.Succeeded)
                {
                    var form = new EmailErrorForm();
                    form.SetTitle("Form.emailError");
                    form.ParseEmailErrorType(mp.EmailErrorType);
                    form.ShowDialog();
                    return;
                }

                XtraMessageBox.Show("CommonStrings.authSucceed", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Exceptions from processing or renewal all land here; the finally block still
                // closes the wait form.
                XtraMessageBox.Show(ex.GetMessage(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                WaitFormUtility.Close();
            }
        }

        /// <summary>
        /// Same flow as the Google test, with the Outlook checkbox and EmailType.Outlook.
        /// </summary>
        private void _btnOutlook_Click(object sender, EventArgs e)
        {
            try
            {
                WaitFormUtility.Show(this);

                if ((oAuthTokens?.AccessToken).IsNullOrWhiteSpace())
                {
                    XtraMessageBox.Show("EmailOptions.enterCredentials", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (_chkOutlookValidateEmail.Checked && _txtEmailAddress.Text.NotValidEmail())
                {
                    XtraMessageBox.Show("EmailOptions.hintEmailAddress", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                MailProcessor mp;

                while (true)
                {
                    mp = new MailProcessor()
                    {
                        Password = _txtPass.Text,
                        ClientIdAndSecret = oAuthTokens.ClientIdAndSecret,
                        EmailType = EmailType.Outlook,
                        EmailAddress = _txtEmailAddress.Text
                    };

                    mp.Process();

                    if (DateTime.Now <= oAuthTokens.ExpiresAt)
                    {
                        break;
                    }

                    var newTokens = CreateOAuthTokens(EmailType.Outlook, (string)oAuthTokens.Tag);

                    if (newTokens.IsNull())
                    {
                        XtraMessageBox.Show("EmailOptions.operationIsStopped", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    oAuthTokens = newTokens;
                }

                if (!mp.Succeeded)
                {
                    var form = new EmailErrorForm();
                    form.SetTitle("Form.emailError");
                    form.ParseEmailErrorType(mp.EmailErrorType);
                    form.ShowDialog();
                    return;
                }

                XtraMessageBox.Show("CommonStrings.authSucceed", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.GetMessage(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                WaitFormUtility.Close();
            }
        }

        /// <summary>
        /// Requests new tokens through a fresh framework instance and stores it in the shared
        /// field, so later Cancel calls target this request. The result is saved through
        /// TokenManager before it is returned.
        /// </summary>
        private OAuthTokens CreateOAuthTokens(EmailType mailType, string clientIdAndSecret)
        {
            OAuthTokens newTokens = null;

            oAuthFramework = new OAuthFramework();

            // The provider is converted by subtracting one from the EmailType value before casting
            // to OAuthType.
            EVLEVAN.OAuth.OAuthTokens tokens = (EVLEVAN.OAuth.OAuthTokens)oAuthFramework.RequestToken((OAuthType)(mailType - 1), clientIdAndSecret);

            // Success is judged by ClientIdAndSecret on the returned tokens. A null response or a
            // blank value gives null, which callers treat as a reason to stop.
            object resultTokens = (tokens == null) ? null : tokens.ClientIdAndSecret;

            if (resultTokens.IsNullOrWhiteSpace())
            {
                return null;
            }

            {
                OAuthTokens nt = new OAuthTokens();
                nt.AccessToken = tokens.AccessToken;
                nt.RefreshToken = tokens.RefreshToken;
                nt.ExpiresAt = tokens.ExpiresAt;
                // The credentials go with the renewed tokens, for the next test and renewal.
                nt.ClientIdAndSecret = tokens.ClientIdAndSecret;
                // Keeps the caller's credential string, which the next renewal reads back from
                // Tag.
                nt.Tag = clientIdAndSecret;
                newTokens = nt;
            }

            new TokenManager().LoadObj(newTokens);

            return newTokens;
        }

        private void _glcEmailProvider_GrantTypeSelectFinished(object sender, EventArgs e)
        {
            // Progress stays visible until _oAuthCompleted or a provider click hides it.
            ShowProgress();

            // A new framework is created per selection, and the completion handler is attached
            // before Init starts the authorization.
            oAuthFramework = new OAuthFramework();
            oAuthFramework.AuthCompleted += _oAuthCompleted;

            oAuthFramework.Init(OAuthType.Outlook);
        }

        private void _txtEmailAddress_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void _txtPass_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
