using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using EVLEVAN.Logging;
using MimeKit;
using Newtonsoft.Json.Linq;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db;
using Norbetec.Db.Enums;
using Norbetec.Service;
using Xunit;

namespace Norbetec.Tests
{
    /// <summary>
    /// An SMTP server on 127.0.0.1 that takes any number of messages.
    /// </summary>
    internal sealed class SmtpSink : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly BlockingCollection<MimeMessage> Messages = new BlockingCollection<MimeMessage>();
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public SmtpSink()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(client));
                }
            });
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                writer.WriteLine("220 localhost ESMTP");
                for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                {
                    if (line == "DATA")
                    {
                        writer.WriteLine("354 go ahead");
                        var data = new StringBuilder();
                        for (line = reader.ReadLine(); line != null && line != "."; line = reader.ReadLine())
                            data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                        Messages.Add(MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(data.ToString()))));
                    }
                    writer.WriteLine("250 OK");
                }
                writer.WriteLine("221 Bye");
            }
        }

        /// <summary>
        /// The messages that arrive within the timeout, up to count.
        /// </summary>
        public List<MimeMessage> Take(int count, int timeout = 15000)
        {
            var list = new List<MimeMessage>();
            while (list.Count < count && Messages.TryTake(out MimeMessage m, timeout))
                list.Add(m);
            return list;
        }

        public void Dispose() => listener.Stop();
    }

    /// <summary>
    /// The service's notice processing (behind its licence check) on a small database and a local
    /// SMTP server. The service is started as the service host starts it; its timers are then
    /// stopped and their handlers called directly.
    /// </summary>
    [Collection("ActManager")]
    public class ServiceTests : IDisposable
    {
        private static readonly string Day7 = DateTime.Today.AddDays(7).ToString("yyyy-MM-dd");
        private readonly string dir = Path.Combine(Path.GetTempPath(), "svctest-" + Guid.NewGuid().ToString("N"));
        private readonly string db;
        private readonly string settingsFile = new ConfigManager().sConfigPath;
        private readonly string savedSettings;
        private readonly SmtpSink smtp = new SmtpSink();
        private readonly NorbetecService service = new NorbetecService();

        public ServiceTests()
        {
            Directory.CreateDirectory(dir);
            db = Path.Combine(dir, "db.json");
            string F(string name, string alias, string type) => $"{{'name':'{name}','alias':'{alias}','displayName':'{name}','type':'{type}'}}";
            string C(int n, string name, string renewal, string status) =>
                $"{{'id':'00000000-0000-0000-0000-00000000000{n}','manager':'alice','fields':{{'Contact':'{name}','E-mail':'{name.ToLower()}@example.com','Renewal Date':'{renewal}','Status':'{status}'}}}}";
            File.WriteAllText(db, ("{'users':[{'id':'00000000-0000-0000-0000-0000000000a1','login':'alice','password':'secret','displayName':'Alice','email':'alice@example.com','contactId':'00000000-0000-0000-0000-000000000001','status':'Active'}],"
                + $"'fields':{{'Contact':[{F("Contact", "CONTACT", "Character")},{F("E-mail", "PrimaryContact.Email1Address", "Email")},{F("Renewal Date", "RENEWAL", "Date")},{F("Status", "STATUS", "Character")}],"
                + $"'Company':[{F("Company", "COMPANY", "Character")}],'Group':[{F("Group", "GROUP", "Character")}],'Opportunity':[{F("Name", "NAME", "Character")}]}},"
                + $"'contacts':[{C(1, "Alice", "2020-01-01", "Customer")},{C(2, "Ann", Day7, "Customer")},{C(3, "Ben", Day7, "Customer")},{C(4, "Cid", DateTime.Today.AddDays(8).ToString("yyyy-MM-dd"), "Prospect")}],"
                + "'historyTypes':[{'id':1,'name':'E-mail Sent'}],'activityTypes':[{'id':1,'name':'To-do'}],"
                + $"'activities':[{{'id':'00000000-0000-0000-0000-0000000000b1','type':'To-do','scheduledBy':'alice','scheduledFor':'alice','regarding':'Call, back','start':'{DateTime.Today.AddDays(-1):yyyy-MM-dd}T09:00:00','end':'{DateTime.Today.AddDays(-1):yyyy-MM-dd}T09:30:00','contacts':['00000000-0000-0000-0000-000000000002']}}]}}").Replace('\'', '"'));
            string template = Path.Combine(dir, "notice.rtf");
            File.WriteAllText(template, @"{\rtf1\ansi Dear \{ MERGEFIELD ""Contact"" \}, your renewal is due.\par}");

            var notices = new List<NoticeOptions>
            {
                new NoticeOptions { Name = "Renewal", NoticeEnabled = true, NoticeType = NoticeType.EmailNotice, TriggerType = "Date Field", RecordType = Config.Enums.RecordType.Contact, RenewalField = "Renewal Date", TemplatePath = template, Subject = "Renewal", UsePrimaryEmailField = true, RecordHistory = true, HistoryType = "E-mail Sent" },
                new NoticeOptions { Name = "Status changed", NoticeEnabled = true, NoticeType = NoticeType.EmailNotice, TriggerType = "Field Change", RecordType = Config.Enums.RecordType.Contact, FieldChangeName = "Status", TemplatePath = template, UsePrimaryEmailField = true },
                new NoticeOptions { Name = "Contact list", NoticeType = NoticeType.EmailReportNotice, Frequency = Frequency.Daily, RecordType = Config.Enums.RecordType.Contact, DoesNotNeedDateField = true, ReportColumns = new List<string> { "Contact:Contact", "Contact:Status" }, ReportEmailAddress = "boss@example.com", ReportAsBody = true },
                new NoticeOptions { Name = "Activities", NoticeType = NoticeType.DatabaseReport, DatabaseReportType = DatabaseReportType.ActivityReport, DatabaseReportXDays = 3, Frequency = Frequency.Daily, ReportEmailAddress = "boss@example.com", ReportAsAttachment = true },
            };
            notices[0].DaySettings.Add(new DayObject(7, BeforeOrAfter.Before));
            notices.ForEach(n => n.CC = n.BCC = "");
            var settings = new Settings { ConnectionType = ConnectionType.Api, DatabaseLocation = db, DatabaseName = "Test", Username = "alice", Password = ConfigManager.Encrypt("secret"), NoticeOptions = notices };
            settings.EmailOptions = new EmailOptions { SMTPServer = "127.0.0.1", SMTPPort = smtp.Port, EmailAddress = "notices@example.com", FullName = "Notices", StartTime = DateTime.Now.AddHours(12) };
            savedSettings = File.Exists(settingsFile) ? File.ReadAllText(settingsFile) : null;
            new ConfigManager().Save(settings);

            // The ActManager is one per process: a session that another test opened is replaced by this database's.
            ActManager.Instance.Login(db, "Test", "alice", "secret", ActConnectionType.Api);
            ActManager.Instance.Initialize();
            Call("OnStart", (object)new string[0]);
            Call("ReloadMailSettings"); // as the daily run does before its notices
            foreach (FieldInfo f in typeof(NorbetecService).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(System.Timers.Timer)))
                ((System.Timers.Timer)f.GetValue(service)).Dispose();
        }

        public void Dispose()
        {
            if (savedSettings == null)
                File.Delete(settingsFile);
            else
                File.WriteAllText(settingsFile, savedSettings);
            smtp.Dispose();
            Directory.Delete(dir, true);
        }

        private object Call(string method, params object[] args)
        {
            return typeof(NorbetecService).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, args);
        }

        private NoticeOptions Notice(string name) => new ConfigManager().Load().NoticeOptions.Single(n => n.Name == name);

        [Fact]
        public void DateNoticeMailsContactsDueOnTheDayAndWritesHistory()
        {
            Call("ProcessNotice", Notice("Renewal"));

            List<MimeMessage> mails = smtp.Take(3, 3000);
            Assert.Equal(new[] { "ann@example.com", "ben@example.com" }, mails.Select(m => m.To.ToString()).OrderBy(s => s));
            Assert.Contains("Dear Ann, your renewal is due.", mails.Select(m => m.HtmlBody).Single(b => b.Contains("Ann")));
            var histories = JObject.Parse(File.ReadAllText(db))["histories"].Select(h => (string)h["contacts"][0]).OrderBy(s => s);
            Assert.Equal(new[] { "00000000-0000-0000-0000-000000000002", "00000000-0000-0000-0000-000000000003" }, histories);
        }

        [Fact]
        public void FieldChangeBetweenTwoScansMailsTheChangedContact()
        {
            Call("FieldChangeTimer_Elapsed", null, null);
            JObject data = JObject.Parse(File.ReadAllText(db));
            data["contacts"][3]["fields"]["Status"] = "Customer";
            File.WriteAllText(db, data.ToString());

            Call("FieldChangeTimer_Elapsed", null, null);
            Call("EmailQueueTimer_Elapsed", null, null);

            Assert.Equal("cid@example.com", smtp.Take(2, 3000).Single().To.ToString());
        }

        [Fact]
        public void NoticeWhoseTemplateIsMissingLogsTheErrorForEachContactAndMailsNothing()
        {
            NoticeOptions notice = Notice("Renewal");
            notice.TemplatePath = Path.Combine(dir, "missing.rtf");
            Logger.Instance.Initialize("Test", 30, false, dir);

            Call("ProcessNotice", notice);

            Assert.Empty(smtp.Take(1, 1000));
            string log = File.ReadAllText(Path.Combine(dir, "Test_" + DateTime.Today.ToString("yyyy-MM-dd") + ".log"));
            Assert.Equal(2, Regex.Matches(log, @"\[Error\] Error loading template\.").Count);
        }

        [Fact]
        public void ReportForActWithoutTheReportingToolLeavesNoPasswordFile()
        {
            NoticeOptions notice = Notice("Renewal");
            notice.R4AReportName = "R4A" + Guid.NewGuid().ToString("N");
            notice.R4APassword = ConfigManager.Encrypt("secret");

            Assert.Throws<TargetInvocationException>(() => Call("CreateR4AReport", notice));
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), notice.R4AReportName + ".XML")));
        }

        [Fact]
        public void NoticeNamedInManualRunFolderRuns()
        {
            string request = Path.Combine(ConfigManager.TriggerFolder, "1");
            File.WriteAllText(request, "Contact list", Encoding.UTF8);

            Call("manualTimer_Elapsed", null, null);

            MimeMessage mail = smtp.Take(1).Single();
            Assert.Equal("boss@example.com", mail.To.ToString());
            Assert.Contains("<td>Cid</td><td>Prospect</td>", mail.HtmlBody);
            Assert.False(File.Exists(request));
        }

        [Fact]
        public void DatabaseReportMailsItsCsv()
        {
            Call("ProcessNotice", Notice("Activities"));

            MimePart csv = smtp.Take(1).Single().Attachments.OfType<MimePart>().Single();
            var text = new StreamReader(((MimePart)csv).Content.Open()).ReadToEnd();
            Assert.Equal("Activities.csv", csv.FileName);
            Assert.StartsWith("Start,End,Type,Subject,ScheduledFor\r\n", text.TrimStart('\uFEFF'));
            Assert.Contains(",To-do,\"Call, back\",", text);
        }
    }
}
