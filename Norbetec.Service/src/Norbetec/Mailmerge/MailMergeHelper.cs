using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Norbetec.Mailmerge
{
    /// <summary>
    /// Mail merge of the notice templates the template editor saves (RTF, HTML or plain text), and
    /// the CSV copy of the HTML reports.
    /// </summary>
    public class MailMergeHelper
    {
        /// <summary>
        /// A merge field as the editor writes it: { MERGEFIELD "Name" } (or its result text «Name»).
        /// </summary>
        private static readonly Regex MergeField = new Regex("\\{\\s*MERGEFIELD\\s+\"?([^\"}\\\\]+?)\"?\\s*(\\\\[^}]*)?\\}|«([^»]+)»", RegexOptions.IgnoreCase);

        /// <summary>
        /// RTF groups whose text is not part of the document.
        /// </summary>
        private static readonly HashSet<string> SkippedGroups = new HashSet<string> { "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "object", "listtable", "listoverridetable", "themedata", "datastore", "latentstyles" };

        /// <summary>
        /// Fills the template's merge fields with the first row of mergeValues and writes the
        /// result as an MHT file (one HTML part) in the temp folder. Returns its path, where no file
        /// is written when the template does not exist.
        /// </summary>
        public string PerformMailMergeToMHT(string templatePath, DataTable mergeValues)
        {
            string path = Path.Combine(Path.GetTempPath(), "Norbetec", Guid.NewGuid() + ".mht");
            if (!File.Exists(templatePath))
            {
                return path;
            }
            string text = File.ReadAllText(templatePath);
            bool rtf = text.StartsWith("{\\rtf");
            bool html = !rtf && text.TrimStart().StartsWith("<");
            if (rtf)
            {
                text = RtfToText(text);
            }

            DataRow row = mergeValues?.Rows.Count > 0 ? mergeValues.Rows[0] : null;
            string body = MergeField.Replace(text, m =>
            {
                string value = GetValue(row, (m.Groups[1].Success ? m.Groups[1].Value : m.Groups[3].Value).Trim());
                return html ? HttpUtility.HtmlEncode(value) : value;
            });
            if (!html)
            {
                body = "<html><body>" + HttpUtility.HtmlEncode(body).Replace("\n", "<br/>") + "</body></html>";
            }

            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "MIME-Version: 1.0\r\nContent-Type: text/html; charset=\"utf-8\"\r\nContent-Transfer-Encoding: 8bit\r\n\r\n" + body, new UTF8Encoding(false));
            return path;
        }

        /// <summary>
        /// Writes every table row of the HTML (td and th cells, tags removed) as one CSV line.
        /// </summary>
        public void ConvertHtmlToCsv(string html, string csvPath)
        {
            StringBuilder csv = new StringBuilder();
            foreach (Match tr in Regex.Matches(html, "<tr[^>]*>(.*?)</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                IEnumerable<string> cells = Regex.Matches(tr.Groups[1].Value, "<t[dh][^>]*>(.*?)</t[dh]>", RegexOptions.IgnoreCase | RegexOptions.Singleline)
                    .Cast<Match>()
                    .Select(td => HttpUtility.HtmlDecode(Regex.Replace(td.Groups[1].Value, "<[^>]*>", "")).Trim())
                    .Select(s => s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s);
                csv.Append(string.Join(",", cells)).Append("\r\n");
            }
            File.WriteAllText(csvPath, csv.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// The value of the column named by the field (case ignored); a field the table does not
        /// hold by its full name matches the first column ending with it ("First Name" matches
        /// "CONTACT.FIRST NAME"). Unknown fields and empty cells give "".
        /// </summary>
        private static string GetValue(DataRow row, string field)
        {
            if (row == null)
            {
                return "";
            }
            List<DataColumn> columns = row.Table.Columns.Cast<DataColumn>().ToList();
            DataColumn column = columns.FirstOrDefault(c => string.Equals(c.ColumnName, field, StringComparison.OrdinalIgnoreCase))
                ?? columns.FirstOrDefault(c => c.ColumnName.EndsWith(field, StringComparison.OrdinalIgnoreCase));
            return column == null ? "" : Convert.ToString(row[column]);
        }

        /// <summary>
        /// The text of an RTF document: paragraphs and line breaks become "\n", escaped and
        /// Unicode characters are decoded, and groups that hold no text are left out. A merge field
        /// becomes its code in braces ({MERGEFIELD Name}); other fields keep their result text.
        /// </summary>
        private static string RtfToText(string rtf)
        {
            StringBuilder sb = new StringBuilder();
            Stack<bool[]> groups = new Stack<bool[]>();
            bool skip = false, close = false, star = false, merge = false;
            int uc = 1, pending = 0, field = 0;
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    groups.Push(new[] { skip, close });
                    close = false;
                    pending = 0;
                    continue;
                }
                if (c == '}')
                {
                    if (close)
                    {
                        merge = sb.ToString(field, sb.Length - field).ToUpper().Contains("MERGEFIELD");
                        if (merge)
                            sb.Append('}');
                        else
                            sb.Length = field - 1;
                    }
                    bool[] outer = groups.Count > 0 ? groups.Pop() : new bool[2];
                    skip = outer[0];
                    close = outer[1];
                    pending = 0;
                    continue;
                }
                if (c == '\r' || c == '\n')
                {
                    continue;
                }
                string add = c.ToString();
                if (c == '\\' && i + 1 < rtf.Length)
                {
                    Match m = Regex.Match(rtf.Substring(i + 1, Math.Min(40, rtf.Length - i - 1)), "^(?:([a-zA-Z]+)(-?\\d+)? ?|'([0-9a-fA-F]{2})|(.))");
                    i += m.Length;
                    string word = m.Groups[1].Value;
                    int n = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0;
                    if (m.Groups[3].Success)
                        add = Encoding.GetEncoding(1252).GetString(new[] { Convert.ToByte(m.Groups[3].Value, 16) });
                    else if (m.Groups[4].Success)
                    {
                        star = m.Groups[4].Value == "*";
                        add = m.Groups[4].Value == "~" ? "\u00a0" : "\\{}".Contains(m.Groups[4].Value) ? m.Groups[4].Value : "";
                    }
                    else if (word == "par" || word == "line")
                        add = "\n";
                    else if (word == "tab")
                        add = "\t";
                    else if (word == "u")
                    {
                        add = ((char)(n < 0 ? n + 65536 : n)).ToString();
                        pending = uc + 1;
                    }
                    else if (word == "fldinst" && !skip)
                    {
                        add = "{";
                        close = true;
                        field = sb.Length + 1;
                    }
                    else
                    {
                        if (word == "uc")
                            uc = n;
                        add = star || SkippedGroups.Contains(word) || (word == "fldrslt" && merge) ? null : "";
                    }
                    if (m.Groups[1].Success)
                        star = false;
                    if (add == null)
                    {
                        skip = true;
                        continue;
                    }
                }
                if (pending > 0 && add.Length > 0 && pending-- <= uc)
                {
                    continue;
                }
                if (!skip)
                {
                    sb.Append(add);
                }
            }
            return sb.ToString();
        }
    }
}
