using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Net.Sockets;
using MailKit.Security;
using MimeKit;
using Norbetec.Config.Enums;
using SmtpClient = System.Net.Mail.SmtpClient;

namespace Automation.SmartNotice.Mail
{
    /// <summary>
    /// Sends the program's e-mail to the SMTP server of the mail settings. An SMTP account logs in
    /// with its user name and password (System.Net.Mail; through MailKit when SSL starts on connect,
    /// which System.Net.Mail cannot do, and for an MHT body, whose parts Mono's System.Net.Mail puts
    /// outside the MIME parts); a Gmail or Outlook account logs in with its access token
    /// (XOAUTH2, MailKit). Every Send* method returns false on failure and leaves the reason in
    /// LastError.
    /// </summary>
    public class MailProcessor
    {
        private SmtpClient _smtp;

        public EmailType EmailType { get; set; }
        public string OAuthAccessToken { get; set; }
        public string SMTPHost { get; set; }
        public string SMTPUsername { get; set; }
        public string SMTPPassword { get; set; }
        /// <summary>
        /// The sender's display name.
        /// </summary>
        public string EmailFrom { get; set; }
        public string EmailAddress { get; set; }
        public int SMTPPort { get; set; }
        public bool UseSSL { get; set; }
        public bool UseTLS { get; set; }
        public string LastError { get; private set; } = "";
        public Exception EmailException { get; private set; }

        #region names the e-mail options dialog uses for the same settings
        public string MailFromString { get => EmailAddress; set => EmailAddress = value; }
        public string MailUserName { get => SMTPUsername; set => SMTPUsername = value; }
        public string MailServerString { get => SMTPHost; set => SMTPHost = value; }
        public string MailPassword { get => SMTPPassword; set => SMTPPassword = value; }
        public int Port { get => SMTPPort; set => SMTPPort = value; }
        public string AccessToken { get => OAuthAccessToken; set => OAuthAccessToken = value; }
        /// <summary>
        /// The recipient of the test message.
        /// </summary>
        public string MailToString { get; set; }
        #endregion

        /// <summary>
        /// Drops the open connection settings, so the next message goes out with the current ones.
        /// </summary>
        public void ReloadSMTPSettings()
        {
            _smtp?.Dispose();
            _smtp = null;
        }

        public void Initialize()
        {
            ReloadSMTPSettings();
        }

        /// <summary>
        /// Sends a test message from the sender to MailToString.
        /// </summary>
        public bool TestFromSettings()
        {
            return SendPlainEmail(new List<string> { MailToString }, null, null, "Norbetec test message",
                "This is a test message sent from the Norbetec e-mail options.", false, "", "");
        }

        public bool TestToSettings()
        {
            try
            {
                return new MailAddress(MailToString).Address.Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when the server accepts a connection on the port within five seconds.
        /// </summary>
        public bool TestServerSettings()
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    return client.ConnectAsync(SMTPHost, SMTPPort).Wait(5000) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Tells the account owner (the sender's own address) that the subscription has expired.
        /// </summary>
        public bool SendLicenseRenewalEmail(string prefix, string key)
        {
            return SendPlainEmail(new List<string> { EmailAddress }, null, null, "Norbetec subscription expired",
                "The Norbetec subscription has expired. Please renew it to keep your notices running.\r\n\r\nLicense prefix: "
                + prefix + "\r\nLicense key: " + key, false, "", "");
        }

        public bool SendPlainEmail(List<string> to, List<string> cc, List<string> bcc, string subject, string body,
            bool changeReplyTo, string replyTo, string attachmentPath)
        {
            return Send(to, cc, bcc, subject, body, false, null, attachmentPath, changeReplyTo ? replyTo : null);
        }

        /// <summary>
        /// The body is the MHT file at mhtPath when it exists, else the HTML text of body.
        /// </summary>
        public bool SendMail(List<string> to, List<string> cc, List<string> bcc, string subject, string body,
            string mhtPath, bool changeReplyTo, string replyTo)
        {
            return Send(to, cc, bcc, subject, body, true, mhtPath, null, changeReplyTo ? replyTo : null);
        }

        /// <summary>
        /// A report: the file at attachmentPath (when it exists) attached, the MHT at bodyPath (when
        /// it exists) as the body.
        /// </summary>
        public bool SendMail(List<string> to, List<string> cc, List<string> bcc, string subject, string attachmentPath,
            string bodyPath)
        {
            return Send(to, cc, bcc, subject, "", true, bodyPath, attachmentPath, null);
        }

        public bool SendMailWithAttachment(List<string> to, List<string> cc, List<string> bcc, string subject, string html,
            string attachmentPath)
        {
            return Send(to, cc, bcc, subject, html, true, null, attachmentPath, null);
        }

        private bool Send(List<string> to, List<string> cc, List<string> bcc, string subject, string body, bool html,
            string mhtPath, string attachmentPath, string replyTo)
        {
            LastError = "";
            EmailException = null;
            try
            {
                using (MailMessage message = new MailMessage())
                {
                    message.From = new MailAddress(EmailAddress, EmailFrom);
                    // Lists split from "a;b;" hold empty pieces: they are skipped.
                    AddAddresses(message.To, to);
                    AddAddresses(message.CC, cc);
                    AddAddresses(message.Bcc, bcc);
                    if (!string.IsNullOrWhiteSpace(replyTo))
                    {
                        message.ReplyToList.Add(replyTo.Trim());
                    }
                    message.Subject = subject;
                    if (File.Exists(mhtPath))
                    {
                        message.AlternateViews.Add(LoadMht(mhtPath));
                    }
                    else
                    {
                        message.Body = body;
                        message.IsBodyHtml = html;
                    }
                    if (File.Exists(attachmentPath))
                    {
                        message.Attachments.Add(new System.Net.Mail.Attachment(attachmentPath));
                    }

                    if (EmailType == EmailType.SMTP && !UseSSL && message.AlternateViews.Count == 0)
                    {
                        GetSmtpClient().Send(message);
                    }
                    else
                    {
                        SendWithMailKit(MimeMessage.CreateFromMailMessage(message));
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                EmailException = e;
                LastError = Describe(e);
                return false;
            }
        }

        /// <summary>
        /// The message of the error; a refused recipient is named with the server's status code.
        /// </summary>
        private static string Describe(Exception e)
        {
            if (e is SmtpFailedRecipientsException all && all.InnerExceptions?.Length > 0)
            {
                return string.Join("; ", all.InnerExceptions.Select(Describe));
            }
            if (e is SmtpFailedRecipientException one)
            {
                return one.FailedRecipient + ": " + (int)one.StatusCode + " " + one.Message;
            }
            if (e is MailKit.Net.Smtp.SmtpCommandException refused && refused.Mailbox != null)
            {
                return refused.Mailbox.Address + ": " + (int)refused.StatusCode + " " + refused.Message;
            }
            return e.InnerException == null ? e.Message : e.Message + " " + e.InnerException.Message;
        }

        private static void AddAddresses(MailAddressCollection addresses, List<string> list)
        {
            foreach (string address in (list ?? new List<string>()).Where(a => !string.IsNullOrWhiteSpace(a)))
            {
                addresses.Add(address.Trim());
            }
        }

        /// <summary>
        /// The HTML of an MHT file, with its other parts (images, styles) linked to it.
        /// </summary>
        private static AlternateView LoadMht(string mhtPath)
        {
            MimeMessage mht = MimeMessage.Load(mhtPath);
            AlternateView view = AlternateView.CreateAlternateViewFromString(mht.HtmlBody ?? "", null, MediaTypeNames.Text.Html);
            foreach (MimePart part in mht.BodyParts.OfType<MimePart>().Where(p => !(p is TextPart t && t.IsHtml)))
            {
                MemoryStream content = new MemoryStream();
                part.Content.DecodeTo(content);
                content.Position = 0;
                view.LinkedResources.Add(new LinkedResource(content, part.ContentType.MimeType)
                {
                    ContentId = part.ContentId,
                    ContentLink = part.ContentLocation
                });
            }
            return view;
        }

        private SmtpClient GetSmtpClient()
        {
            if (_smtp == null)
            {
                _smtp = new SmtpClient(SMTPHost, SMTPPort) { EnableSsl = UseTLS };
                if (!string.IsNullOrEmpty(SMTPUsername))
                {
                    _smtp.Credentials = new NetworkCredential(SMTPUsername, SMTPPassword);
                }
            }
            return _smtp;
        }

        /// <summary>
        /// Gmail and Outlook accounts log in with the access token, SMTP accounts with their password.
        /// </summary>
        private void SendWithMailKit(MimeMessage message)
        {
            using (MailKit.Net.Smtp.SmtpClient client = new MailKit.Net.Smtp.SmtpClient())
            {
                client.Connect(SMTPHost, SMTPPort, UseSSL ? SecureSocketOptions.SslOnConnect
                    : UseTLS ? SecureSocketOptions.StartTls : SecureSocketOptions.Auto);
                if (EmailType != EmailType.SMTP)
                {
                    client.Authenticate(new SaslMechanismOAuth2(string.IsNullOrEmpty(SMTPUsername) ? EmailAddress : SMTPUsername, OAuthAccessToken));
                }
                else if (!string.IsNullOrEmpty(SMTPUsername))
                {
                    client.Authenticate(SMTPUsername, SMTPPassword);
                }
                client.Send(message);
                client.Disconnect(true);
            }
        }
    }
}
