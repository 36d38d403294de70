/*
 * Plain property bag holding a KPI type, a summary function and three field names, with no logic
 * or validation of its own.
 */
using Norbetec.Config.Enums;

namespace Norbetec.Config
{
    public class KpiReportSettings
    {
        public KpiType KpiType { get; set; }
        public SummaryFunction SummaryFunction { get; set; }
        public string KpiFieldName { get; set; }
        public string ColumnFieldName { get; set; }
        public string SummaryFieldName { get; set; }
    }
}
