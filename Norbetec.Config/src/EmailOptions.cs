using System;
using Newtonsoft.Json;
using Norbetec.Config.Enums;

namespace Norbetec.Config
{
    /// <summary>
    /// Mail settings of the program: the e-mail options dialog writes them, the service sends
    /// with them. EmailPassword is stored encrypted (ConfigManager.Encrypt).
    /// </summary>
    public class EmailOptions
    {
        public EmailType EmailType { get; set; }
        public string FullName { get; set; }
        public string EmailAddress { get; set; }
        public string EmailToAddress { get; set; }
        public string EmailUsername { get; set; }
        public string EmailPassword { get; set; }
        public string SMTPServer { get; set; }
        public int SMTPPort { get; set; }
        public bool UseSSL { get; set; }
        public bool UseTLS { get; set; }

        /// <summary>
        /// Time of day of the service's daily run.
        /// </summary>
        public DateTime StartTime { get; set; }

        public int EmailMinuteInterval { get; set; }

        /// <summary>
        /// Pause in milliseconds after each e-mail the service sends.
        /// </summary>
        public int DelayEmailsBy { get; set; }

        public string R4AReportsFolder { get; set; }

        // The names the e-mail options dialog uses for the same values; they are not written
        // to the file.
        [JsonIgnore] public string EmailFromAddress { get { return EmailAddress; } set { EmailAddress = value; } }
        [JsonIgnore] public string EmailUserName { get { return EmailUsername; } set { EmailUsername = value; } }
        [JsonIgnore] public string EmailServer { get { return SMTPServer; } set { SMTPServer = value; } }
        [JsonIgnore] public int EmailPort { get { return SMTPPort; } set { SMTPPort = value; } }
        [JsonIgnore] public bool EmailUseSsl { get { return UseSSL; } set { UseSSL = value; } }
        [JsonIgnore] public bool EmailUseTls { get { return UseTLS; } set { UseTLS = value; } }
        [JsonIgnore] public DateTime LastEmailCheckTime { get { return StartTime; } set { StartTime = value; } }
    }
}
