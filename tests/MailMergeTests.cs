using System.Data;
using System.IO;
using Norbetec.Mailmerge;
using Xunit;

namespace Norbetec.Tests
{
    public class MailMergeTests
    {
        [Fact]
        public void TemplateWithTwoMergeFieldsGetsTheRowValues()
        {
            string template = Path.GetTempFileName();
            // As the template editor saves it: RTF with the merge fields it inserts.
            File.WriteAllText(template, @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0 Dear \{ MERGEFIELD ""First Name"" \} of \{ MERGEFIELD ""Company"" \},\par welcome.}");
            var row = new DataTable();
            row.Columns.Add("CONTACT.FIRST NAME");
            row.Columns.Add("CONTACT.COMPANY");
            row.Rows.Add("Ann", "Smith & Co");

            string body = File.ReadAllText(new MailMergeHelper().PerformMailMergeToMHT(template, row));

            Assert.Contains("<html><body>Dear Ann of Smith &amp; Co,<br/>welcome.</body></html>", body);
        }

        [Fact]
        public void HtmlTableBecomesCsv()
        {
            string csv = Path.GetTempFileName();

            new MailMergeHelper().ConvertHtmlToCsv("<h2>Report</h2><table><tr class=\"header\"><td>Name</td><td>Note</td></tr>"
                + "<tr><td>A &amp; B</td><td>say \"hi\", <b>now</b></td></tr></table>", csv);

            Assert.Equal("Name,Note\r\nA & B,\"say \"\"hi\"\", now\"\r\n", File.ReadAllText(csv));
        }
    }
}
