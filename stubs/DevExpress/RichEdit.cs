// Stands in for DevExpress XtraRichEdit (RichEditControl, RichEditDocumentServer, the document API),
// written from the project's callers only. The control is a RichTextBox: documents are read and
// written as RTF (DocumentFormat.Doc and Rtf), HTML or plain text; HTML is turned into plain text,
// and RTF is written from the text alone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, Doc }

    public enum RichEditViewType { PrintLayout, Draft, Simple }

    public enum DocumentLayoutUnit { Document, Twip, Pixel }

    public enum RichEditRulerVisibility { Auto, Visible, Hidden }

    public interface IRichEditControl
    {
        Document Document { get; }
    }

    public class DocumentSaveOptions
    {
        public string CurrentFileName { get; set; }
    }

    public class RichEditMailMergeOptions
    {
        public object DataSource { get; set; }
    }

    public class HorizontalRulerOptions
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class VerticalRulerOptions
    {
        public RichEditRulerVisibility Visibility { get; set; }
    }

    public class RichEditControlOptions
    {
        public DocumentSaveOptions DocumentSaveOptions { get; } = new DocumentSaveOptions();
        public RichEditMailMergeOptions MailMerge { get; } = new RichEditMailMergeOptions();
        public HorizontalRulerOptions HorizontalRuler { get; } = new HorizontalRulerOptions();
        public VerticalRulerOptions VerticalRuler { get; } = new VerticalRulerOptions();
    }

    /// <summary>
    /// Rich text editor on a RichTextBox. Its file commands (Ctrl+O, Ctrl+S, F12) are made by the
    /// installed IRichEditCommandFactoryService, so a replaced service decides what they do.
    /// </summary>
    public class RichEditControl : RichTextBox, IRichEditControl
    {
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public RichEditControl()
        {
            Document = new TextDocument(this);
            services[typeof(IRichEditCommandFactoryService)] = new RichEditCommandFactoryService(this);
        }

        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public Document Document { get; }
        public RichEditViewType ActiveViewType { get; set; }
        public DocumentLayoutUnit LayoutUnit { get; set; }

        public string HtmlText
        {
            get { return HtmlConverter.FromText(Text); }
            set { Text = HtmlConverter.ToText(value); }
        }

        /// <summary>
        /// Read through the RichTextBox; written here from the text, because Mono's RTF writer
        /// leaves braces and non-ASCII characters wrongly escaped (character formatting is not kept).
        /// </summary>
        public string RtfText
        {
            get
            {
                var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 " + Font.Name + @";}}\f0\fs" + (int)Math.Round(Font.SizeInPoints * 2) + " ");
                foreach (char c in Text.Replace("\r\n", "\n"))
                    rtf.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c == '\n' ? "\\par\r\n" : c == '\t' ? "\\tab " : c > 127 ? "\\u" + (short)c + "?" : c.ToString());
                return rtf.Append('}').ToString();
            }
            set { Rtf = value; }
        }

        public T GetService<T>() where T : class
        {
            object service;
            return services.TryGetValue(typeof(T), out service) ? (T)service : null;
        }

        public void ReplaceService<T>(T service) where T : class
        {
            services[typeof(T)] = service;
        }

        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            IRichEditCommandFactoryService factory = GetService<IRichEditCommandFactoryService>();
            return factory?.CreateCommand(id);
        }

        /// <summary>
        /// Opens the file as the current document: later saves go back to it.
        /// </summary>
        public void LoadDocument(string fileName, DocumentFormat format)
        {
            LoadDocumentTemplate(fileName, format);
            Options.DocumentSaveOptions.CurrentFileName = fileName;
        }

        /// <summary>
        /// Reads the file but leaves the current file name as it was. RTF is recognised by its
        /// header whatever the format asked for; a Word 97-2003 binary file cannot be read here.
        /// </summary>
        public void LoadDocumentTemplate(string fileName, DocumentFormat format)
        {
            byte[] bytes = File.ReadAllBytes(fileName);
            if (bytes.Length >= 4 && bytes[0] == 0xD0 && bytes[1] == 0xCF && bytes[2] == 0x11 && bytes[3] == 0xE0)
                throw new NotSupportedException("Word 97-2003 binary files are not read by this editor; save the document as RTF.");
            string content = new StreamReader(new MemoryStream(bytes), Encoding.Default, true).ReadToEnd();
            if (content.StartsWith(@"{\rtf"))
                RtfText = content;
            else if (format == DocumentFormat.Html || Regex.IsMatch(content, @"^\s*<(!DOCTYPE|html|body|p|div)\b", RegexOptions.IgnoreCase))
                HtmlText = content;
            else
                Text = content;
            Modified = false;
        }

        /// <summary>
        /// Writes the document; neither the current file name nor the Modified flag changes.
        /// </summary>
        public void SaveDocument(string fileName, DocumentFormat format)
        {
            if (format == DocumentFormat.Html)
                File.WriteAllText(fileName, HtmlText, Encoding.UTF8);
            else
                File.WriteAllText(fileName, format == DocumentFormat.PlainText ? Text : RtfText, format == DocumentFormat.PlainText ? Encoding.UTF8 : Encoding.ASCII);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            RichEditCommandId? id = keyData == (Keys.Control | Keys.O) ? RichEditCommandId.FileOpen
                : keyData == (Keys.Control | Keys.S) ? RichEditCommandId.FileSave
                : keyData == Keys.F12 ? RichEditCommandId.FileSaveAs : (RichEditCommandId?)null;
            RichEditCommand command = id.HasValue ? CreateCommand(id.Value) : null;
            if (command == null)
                return base.ProcessCmdKey(ref msg, keyData);
            command.Execute();
            return true;
        }
    }

    /// <summary>
    /// Document without a window: HTML appended to it is kept as plain text.
    /// </summary>
    public class RichEditDocumentServer : IDisposable
    {
        public RichEditDocumentServer()
        {
            Document = new TextDocument(null);
        }

        public Document Document { get; }

        public string Text => Document.Text;

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// HTML to plain text (block elements and line breaks become lines, table cells are split by
    /// tabs, entities are decoded) and plain text back to simple HTML paragraphs.
    /// </summary>
    static class HtmlConverter
    {
        public static string ToText(string html)
        {
            if (string.IsNullOrEmpty(html))
                return "";
            string s = Regex.Replace(html, @"<!--.*?-->|<(script|style|head|title)\b[^>]*>.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\u0001", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</t[dh]\s*>", "\t", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</?(p|div|tr|li|ul|ol|table|h[1-6]|blockquote|pre|body)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            s = WebUtility.HtmlDecode(Regex.Replace(s, @"<[^>]*>", "")).Replace('\u00A0', ' ');
            var lines = new List<string>();
            foreach (string line in s.Split('\n'))
            {
                string text = Regex.Replace(line.Trim(' ').TrimEnd('\t'), @" ?\u0001 ?", "\u0001");
                if (text.Length > 0)
                    lines.Add(text.Replace("\u0001", "\r\n"));
            }
            return string.Join("\r\n", lines);
        }

        public static string FromText(string text)
        {
            var html = new StringBuilder("<html><body>");
            foreach (string line in (text ?? "").Replace("\r\n", "\n").Split('\n'))
                html.Append("<p>").Append(line.Length == 0 ? "&nbsp;" : WebUtility.HtmlEncode(line)).Append("</p>");
            return html.Append("</body></html>").ToString();
        }
    }

    /// <summary>
    /// The document API over a RichTextBox, or over a string when there is no control.
    /// </summary>
    class TextDocument : Document
    {
        readonly RichTextBox box;
        string text = "";

        public TextDocument(RichTextBox box)
        {
            this.box = box;
        }

        public string Text => box != null ? box.Text : text;

        public DocumentRange Range => new DocumentRange(new DocumentPosition(0), Text.Length);

        public DocumentPosition CaretPosition
        {
            get { return new DocumentPosition(box != null ? box.SelectionStart : text.Length); }
            set { if (box != null) box.Select(value.ToInt(), 0); }
        }

        public DocumentRange InsertText(DocumentPosition position, string value)
        {
            int at = Math.Min(Math.Max(position.ToInt(), 0), Text.Length);
            if (box != null)
            {
                box.Select(at, 0);
                box.SelectedText = value;
            }
            else
                text = text.Insert(at, value);
            return new DocumentRange(new DocumentPosition(at), value.Length);
        }

        public DocumentRange AppendText(string value)
        {
            return InsertText(Range.End, value);
        }

        public DocumentRange AppendHtmlText(string html)
        {
            string value = HtmlConverter.ToText(html);
            return AppendText(Text.Length > 0 && value.Length > 0 ? "\r\n" + value : value);
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public class DocumentPosition
    {
        readonly int offset;

        public DocumentPosition(int offset)
        {
            this.offset = offset;
        }

        public int ToInt()
        {
            return offset;
        }
    }

    public class DocumentRange
    {
        public DocumentRange(DocumentPosition start, int length)
        {
            Start = start;
            Length = length;
        }

        public DocumentPosition Start { get; }
        public int Length { get; }
        public DocumentPosition End => new DocumentPosition(Start.ToInt() + Length);
    }

    public interface SubDocument
    {
        string Text { get; }
        DocumentRange Range { get; }
        DocumentRange InsertText(DocumentPosition position, string text);
        DocumentRange AppendText(string text);
        DocumentRange AppendHtmlText(string html);
    }

    public interface Document : SubDocument
    {
        DocumentPosition CaretPosition { get; set; }
    }
}
