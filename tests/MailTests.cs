using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Automation.SmartNotice.Mail;
using Xunit;

namespace Norbetec.Tests
{
    public class MailTests
    {
        /// <summary>
        /// A one-message SMTP server on 127.0.0.1. It refuses every recipient with 550 when told
        /// to, and returns what the client sent after DATA (null when no client came in time).
        /// </summary>
        private static Task<string> Listen(bool refuse, out int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            return Task.Run(() =>
            {
                try
                {
                    Task<TcpClient> accept = listener.AcceptTcpClientAsync();
                    if (!accept.Wait(10000))
                        return null;
                    using (TcpClient client = accept.Result)
                    {
                        client.ReceiveTimeout = 10000;
                        StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                        StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                        StringBuilder data = new StringBuilder();
                        writer.WriteLine("220 localhost ESMTP");
                        for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                        {
                            if (line.StartsWith("RCPT") && refuse)
                            {
                                writer.WriteLine("550 5.7.1 Relaying denied");
                                continue;
                            }
                            if (line == "DATA")
                            {
                                writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                                for (line = reader.ReadLine(); line != null && line != "."; line = reader.ReadLine())
                                    data.AppendLine(line);
                            }
                            writer.WriteLine("250 OK");
                        }
                        writer.WriteLine("221 Bye");
                        return data.ToString();
                    }
                }
                finally
                {
                    listener.Stop();
                }
            });
        }

        private static MailProcessor NewProcessor(int port)
        {
            return new MailProcessor { SMTPHost = "127.0.0.1", SMTPPort = port, EmailAddress = "notices@example.com", EmailFrom = "Notices" };
        }

        [Fact]
        public void ReportGoesToSmtpServerWithAttachmentAndMhtBody()
        {
            Task<string> server = Listen(false, out int port);
            string csv = Path.GetTempFileName();
            string mht = Path.GetTempFileName();
            File.WriteAllText(csv, "Contact,Renewal");
            File.WriteAllText(mht, "MIME-Version: 1.0\r\nContent-Type: text/html; charset=\"utf-8\"\r\n\r\n<html><body>Renewals due</body></html>");

            MailProcessor mail = NewProcessor(port);
            // The empty piece comes from a trailing separator ("ann@example.com;").
            bool sent = mail.SendMail(new List<string> { "ann@example.com", "" }, new List<string> { "bob@example.com" },
                new List<string>(), "Renewal report", csv, mht);

            Assert.True(sent, mail.LastError);
            Assert.True(server.Wait(15000));
            Assert.Contains("Subject: Renewal report", server.Result);
            Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("Contact,Renewal")), server.Result);
            Assert.Contains("Renewals due", MimeKit.MimeMessage.Load(new MemoryStream(Encoding.ASCII.GetBytes(server.Result))).HtmlBody);
        }

        [Fact]
        public void RefusedRecipientIsReportedInLastError()
        {
            Task<string> server = Listen(true, out int port);
            MailProcessor mail = NewProcessor(port);

            bool sent = mail.SendPlainEmail(new List<string> { "ann@example.com" }, null, null, "Notice", "Hello", false, "", "");

            Assert.False(sent);
            Assert.StartsWith("ann@example.com: 550", mail.LastError);
            server.Wait(15000);
        }
    }
}
