// Stands in for DevExpress XtraPrinting export options, written from the project's callers only,
// with the single-file MHT (MIME HTML, RFC 2557) writer the chart and pivot exports share.
using System;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;

namespace DevExpress.XtraPrinting
{
    public enum HtmlExportMode { SingleFile, SingleFilePageByPage, DifferentFiles }

    public class ImageExportOptions
    {
        public ImageFormat Format { get; set; } = ImageFormat.Png;
        public int Resolution { get; set; } = 96;
    }

    public class MhtExportOptions
    {
        public HtmlExportMode ExportMode { get; set; }
        public bool InlineCss { get; set; }
    }

    static class DataValues
    {
        /// <summary>
        /// A number from a cell: numeric types as they are, text read in the current culture and
        /// then the invariant one (currency signs and thousands separators allowed).
        /// </summary>
        public static bool TryNumber(object value, out double number)
        {
            number = 0;
            if (value == null || value is DBNull || value is DateTime)
                return false;
            if (value is IConvertible && !(value is string))
            {
                number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return true;
            }
            string text = value.ToString().Trim();
            return double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out number)
                || double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number);
        }
    }

    static class MhtWriter
    {
        /// <summary>
        /// Writes the HTML page and, when given, one PNG picture that the page shows as
        /// src="cid:image.png".
        /// </summary>
        public static void Write(string path, string title, string body, byte[] png)
        {
            string boundary = "----=_NextPart_" + Guid.NewGuid().ToString("N");
            var mht = new StringBuilder();
            mht.Append("MIME-Version: 1.0\r\nContent-Type: multipart/related; type=\"text/html\"; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
            mht.Append("--").Append(boundary).Append("\r\nContent-Type: text/html; charset=\"utf-8\"\r\nContent-Transfer-Encoding: 8bit\r\n\r\n");
            mht.Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>").Append(System.Net.WebUtility.HtmlEncode(title ?? ""))
                .Append("</title></head><body>").Append(body).Append("</body></html>\r\n");
            if (png != null)
            {
                mht.Append("--").Append(boundary).Append("\r\nContent-Type: image/png\r\nContent-Transfer-Encoding: base64\r\nContent-ID: <image.png>\r\n\r\n");
                mht.Append(Convert.ToBase64String(png, Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
            }
            mht.Append("--").Append(boundary).Append("--\r\n");
            File.WriteAllText(path, mht.ToString(), new UTF8Encoding(false));
        }
    }
}
