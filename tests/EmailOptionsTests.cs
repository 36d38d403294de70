using System;
using System.Windows.Forms;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.UI;
using Xunit;

namespace Norbetec.Tests
{
    [Collection("ActManager")]
    public class EmailOptionsTests
    {
        static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        [Fact]
        public void OkSavesTheDialogValuesAndTheDialogShowsThemAgain()
        {
            var options = new EmailOptions { EmailAddress = "a@example.com", SMTPServer = "old.example.com", SMTPPort = 25, EmailMinuteInterval = 5 };
            using (var form = new EmailOptionsForm { EmailOptions = options })
            {
                form.Show();
                Find<TextBox>(form, "tbServer").Text = " 127.0.0.1 ";
                Find<TextBox>(form, "tbPassword").Text = "secret";
                Find<NumericUpDown>(form, "nudPort").Value = 2525;
                Find<RadioButton>(form, "lbnSmtp587").Checked = true;
                Find<NumericUpDown>(form, "trbCheckOften").Value = 30;
                Find<Button>(form, "simpleButton4").PerformClick();
                Assert.Equal(DialogResult.Yes, form.DialogResult);
            }
            Assert.Equal("127.0.0.1", options.SMTPServer);
            Assert.Equal(2525, options.SMTPPort);
            Assert.True(options.UseTLS && !options.UseSSL);
            Assert.Equal(30, options.EmailMinuteInterval);
            Assert.Equal(EmailType.SMTP, options.EmailType);
            Assert.NotEqual("secret", options.EmailPassword);

            using (var form = new EmailOptionsForm { Config = new Settings { EmailOptions = options } })
            {
                form.Show();
                Assert.Equal("127.0.0.1", Find<TextBox>(form, "tbServer").Text);
                Assert.Equal("secret", Find<TextBox>(form, "tbPassword").Text);
                Assert.Equal(2525, Find<NumericUpDown>(form, "nudPort").Value);
                Assert.True(Find<RadioButton>(form, "lbnSmtp587").Checked);
                form.Close();
            }
        }
    }
}
