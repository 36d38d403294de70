// Stands in for DevExpress XtraPivotGrid, written from the project's callers only: a plain pivot of
// the bound DataTable. Visible row-area and column-area fields group the rows (dates by month when
// GroupInterval is DateMonthYear), data-area fields are summarized per cell with grand totals, and
// the table is drawn with GDI+ for the image export and written as an HTML table for the MHT export.
// FormatInfo (DevExpress.Utils) is here because only the pivot fields use it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data.PivotGrid;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>
    /// How a pivot field's values are shown: a .NET format string for numbers or dates.
    /// </summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }
}

namespace DevExpress.Data.PivotGrid
{
    public enum PivotSummaryType { Count, Sum, Min, Max, Average }
}

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }

    public enum PivotGroupInterval { Default, DateMonthYear }

    public class PivotGridOptionsView
    {
        public bool ShowFilterHeaders { get; set; } = true;
        public bool ShowDataHeaders { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
    }

    public class PivotGridField
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public PivotArea Area { get; set; } = PivotArea.FilterArea;
        public bool Visible { get; set; } = true;
        public PivotSummaryType SummaryType { get; set; } = PivotSummaryType.Sum;
        public PivotGroupInterval GroupInterval { get; set; }
        public FormatInfo ValueFormat { get; } = new FormatInfo();

        internal string Header => Caption ?? FieldName;

        /// <summary>
        /// The value a row is grouped by: a date (the month's first day for DateMonthYear), a
        /// number, or the text.
        /// </summary>
        internal object GroupValue(DataRow row)
        {
            object value = row[FieldName];
            DateTime date;
            double number;
            if (value is DateTime || (value is string && (ValueFormat.FormatType == FormatType.DateTime || GroupInterval == PivotGroupInterval.DateMonthYear) && DateTime.TryParse((string)value, out date)))
            {
                date = Convert.ToDateTime(value);
                return GroupInterval == PivotGroupInterval.DateMonthYear ? new DateTime(date.Year, date.Month, 1) : date;
            }
            if (ValueFormat.FormatType == FormatType.Numeric && DataValues.TryNumber(value, out number))
                return number;
            return value is DBNull ? "" : Convert.ToString(value);
        }

        internal string Format(object value)
        {
            string format = string.IsNullOrEmpty(ValueFormat.FormatString) ? (GroupInterval == PivotGroupInterval.DateMonthYear ? "MMMM yyyy" : null) : ValueFormat.FormatString;
            if (value is DateTime)
                return format == null ? ((DateTime)value).ToShortDateString() : ((DateTime)value).ToString(format);
            if (value is double)
                return ((double)value).ToString(format ?? "#,0.##");
            return Convert.ToString(value);
        }

        internal object Summarize(IEnumerable<DataRow> rows)
        {
            if (SummaryType == PivotSummaryType.Count)
                return (double)rows.Count(r => !(r[FieldName] is DBNull) && Convert.ToString(r[FieldName]) != "");
            var values = new List<double>();
            foreach (DataRow row in rows)
            {
                double value;
                if (DataValues.TryNumber(row[FieldName], out value))
                    values.Add(value);
            }
            if (values.Count == 0)
                return "";
            return SummaryType == PivotSummaryType.Sum ? values.Sum() : SummaryType == PivotSummaryType.Min ? values.Min()
                : SummaryType == PivotSummaryType.Max ? values.Max() : values.Average();
        }
    }

    public class PivotGridFieldCollection : Collection<PivotGridField>
    {
        public PivotGridField this[string fieldName] => this.FirstOrDefault(f => f.FieldName == fieldName);
    }

    public class PivotGridControl : Control
    {
        List<List<string>> cells;

        public object DataSource { get; set; }
        public PivotGridFieldCollection Fields { get; } = new PivotGridFieldCollection();
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();

        DataTable Table => DataSource as DataTable ?? (DataSource as DataView)?.Table;

        /// <summary>
        /// One filter-area field for each column of the data source, in place of the current fields.
        /// </summary>
        public void RetrieveFields()
        {
            Fields.Clear();
            foreach (DataColumn column in Table.Columns)
                Fields.Add(new PivotGridField { FieldName = column.ColumnName, Caption = column.ColumnName });
        }

        public void RefreshData()
        {
            cells = null;
        }

        // Cell widths always follow the content when the table is drawn.
        public void BestFit()
        {
        }

        public void BestFitColumnArea()
        {
        }

        public void BestFitRowArea()
        {
        }

        public void BestFitDataHeaders(bool fitFieldValues)
        {
        }

        public void ExportToImage(string filePath, ImageExportOptions options)
        {
            List<List<string>> table = Cells();
            float scale = options.Resolution / 96f;
            using (Font font = new Font(Font.FontFamily, Font.Size * scale))
            using (Bitmap measure = new Bitmap(1, 1))
            using (Graphics mg = Graphics.FromImage(measure))
            {
                int columns = table.Max(r => r.Count), rowHeight = font.Height + (int)(6 * scale), pad = (int)(5 * scale);
                int[] widths = Enumerable.Range(0, columns).Select(c => (int)table.Max(r => c < r.Count ? mg.MeasureString(r[c], font).Width : 0) + 2 * pad).ToArray();
                using (Bitmap bitmap = new Bitmap(widths.Sum() + 1, table.Count * rowHeight + 1))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    bitmap.SetResolution(options.Resolution, options.Resolution);
                    g.Clear(Color.White);
                    for (int r = 0; r < table.Count; r++)
                    {
                        int x = 0;
                        for (int c = 0; c < columns; c++)
                        {
                            Rectangle cell = new Rectangle(x, r * rowHeight, widths[c], rowHeight);
                            if (r < HeaderRows || c < RowFieldCount || r == table.Count - 1 || c >= columns - DataFields.Count)
                                g.FillRectangle(Brushes.WhiteSmoke, cell);
                            g.DrawRectangle(Pens.Silver, cell);
                            string text = c < table[r].Count ? table[r][c] : "";
                            float left = c < RowFieldCount ? x + pad : x + widths[c] - pad - mg.MeasureString(text, font).Width;
                            g.DrawString(text, font, Brushes.Black, left, r * rowHeight + 3 * scale);
                            x += widths[c];
                        }
                    }
                    bitmap.Save(filePath, options.Format);
                }
            }
        }

        public void ExportToMht(string filePath, MhtExportOptions options)
        {
            string cellStyle = options.InlineCss ? " style=\"border:1px solid #c0c0c0;padding:3px 6px;font-family:Tahoma,sans-serif;font-size:9pt\"" : "";
            var html = new StringBuilder(options.InlineCss ? "<table style=\"border-collapse:collapse\">" : "<style>table{border-collapse:collapse}td,th{border:1px solid #c0c0c0;padding:3px 6px;font-family:Tahoma,sans-serif;font-size:9pt}</style><table>");
            List<List<string>> table = Cells();
            for (int r = 0; r < table.Count; r++)
            {
                html.Append("<tr>");
                for (int c = 0; c < table[r].Count; c++)
                {
                    string tag = r < HeaderRows || c < RowFieldCount ? "th" : "td";
                    html.Append('<').Append(tag).Append(cellStyle).Append('>').Append(WebUtility.HtmlEncode(table[r][c])).Append("</").Append(tag).Append('>');
                }
                html.Append("</tr>");
            }
            MhtWriter.Write(filePath, Name, html.Append("</table>").ToString(), null);
        }

        List<PivotGridField> InArea(PivotArea area) => Fields.Where(f => f.Visible && f.Area == area && !string.IsNullOrEmpty(f.FieldName)).ToList();
        List<PivotGridField> DataFields => InArea(PivotArea.DataArea);
        int RowFieldCount => Math.Max(InArea(PivotArea.RowArea).Count, 1);
        int HeaderRows => InArea(PivotArea.ColumnArea).Count + (DataFields.Count > 1 || InArea(PivotArea.ColumnArea).Count == 0 ? 1 : 0);

        /// <summary>
        /// The pivot as rows of text: column headers, one row per row-field value combination with
        /// its cells and row total, and a grand-total row.
        /// </summary>
        List<List<string>> Cells()
        {
            if (cells != null)
                return cells;
            List<DataRow> rows = Table.Rows.Cast<DataRow>().ToList();
            List<PivotGridField> rowFields = InArea(PivotArea.RowArea), columnFields = InArea(PivotArea.ColumnArea), dataFields = DataFields;
            List<object[]> rowKeys = Keys(rows, rowFields), columnKeys = Keys(rows, columnFields);
            var table = new List<List<string>>();
            for (int level = 0; level < HeaderRows; level++)
            {
                var header = Enumerable.Range(0, RowFieldCount).Select(i => level == HeaderRows - 1 && i < rowFields.Count ? rowFields[i].Header : "").ToList();
                foreach (object[] key in columnKeys.Concat(new object[][] { null }))
                    foreach (PivotGridField data in dataFields)
                        header.Add(level < columnFields.Count ? (key == null ? (level == 0 ? "Grand Total" : "") : columnFields[level].Format(key[level]))
                            : string.IsNullOrEmpty(data.Header) && key == null ? "Grand Total" : data.Header);
                table.Add(header);
            }
            foreach (object[] rowKey in rowKeys.Concat(new object[][] { null }))
            {
                var line = Enumerable.Range(0, RowFieldCount).Select(i => rowKey == null ? (i == 0 ? "Grand Total" : "") : i < rowFields.Count ? rowFields[i].Format(rowKey[i]) : "").ToList();
                List<DataRow> inRow = rowKey == null ? rows : rows.Where(r => Matches(r, rowFields, rowKey)).ToList();
                foreach (object[] columnKey in columnKeys.Concat(new object[][] { null }))
                {
                    List<DataRow> inCell = columnKey == null ? inRow : inRow.Where(r => Matches(r, columnFields, columnKey)).ToList();
                    foreach (PivotGridField data in dataFields)
                        line.Add(inCell.Count == 0 ? "" : data.Format(data.Summarize(inCell)));
                }
                table.Add(line);
            }
            return cells = table;
        }

        static bool Matches(DataRow row, List<PivotGridField> fields, object[] key)
        {
            return fields.Select((f, i) => Equals(f.GroupValue(row), key[i])).All(x => x);
        }

        /// <summary>
        /// The distinct value combinations of the fields, sorted field by field.
        /// </summary>
        static List<object[]> Keys(List<DataRow> rows, List<PivotGridField> fields)
        {
            if (fields.Count == 0)
                return new List<object[]>();
            var keys = new List<object[]>();
            foreach (DataRow row in rows)
            {
                object[] key = fields.Select(f => f.GroupValue(row)).ToArray();
                if (!keys.Any(k => k.SequenceEqual(key)))
                    keys.Add(key);
            }
            keys.Sort((a, b) =>
            {
                for (int i = 0; i < a.Length; i++)
                {
                    int order = a[i].GetType() == b[i].GetType() ? ((IComparable)a[i]).CompareTo(b[i]) : string.Compare(a[i].ToString(), b[i].ToString(), StringComparison.CurrentCultureIgnoreCase);
                    if (order != 0)
                        return order;
                }
                return 0;
            });
            return keys;
        }
    }
}
