namespace Norbetec.Mail
{
    /// <summary>
    /// The mail processor under the namespace the desktop program imports; the work is done by
    /// Automation.SmartNotice.Mail.MailProcessor.
    /// </summary>
    public class MailProcessor : Automation.SmartNotice.Mail.MailProcessor
    {
    }
}
