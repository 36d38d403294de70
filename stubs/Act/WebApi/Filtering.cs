// Stand-in for the Act! web-API client: query filters, field selection and the OData date text the web API reads.
using System;
using System.Globalization;

namespace AWAI.Framework.Filtering
{
    public enum Operator
    {
        IsEqualTo, IsNotEqualTo, IsAfter, IsOnOrAfter, IsBefore, IsOnOrBefore, Greater, GreaterThanOrEquals,
        Like, NotLike, BeginsWith, IsNull, IsNotNull, YearIs, MonthIs, DayIs, InList, DatesBetween, Advanced
    }

    public enum AndOr { And, Or }

    /// <summary>One condition of a query. AndOr joins it to the condition before it; brackets group conditions.
    /// Text values may be quoted ('...', with '' for a quote); InList takes "a,b,c"; DatesBetween takes "from,to".</summary>
    public class FilterCriteria
    {
        public AndOr AndOr { get; set; }
        public bool CaseInsensitiveSearch { get; set; }
        public string FieldName { get; set; }
        public bool IsCustomField { get; set; }
        public string LeftBracket { get; set; }
        public Operator Operator { get; set; }
        public string RightBracket { get; set; }
        public string Value { get; set; }
    }

    /// <summary>A field to return; records read while a selection is set carry only the selected fields.</summary>
    public class FieldSelection
    {
        public FieldSelection(string name) { Name = name; }
        public string Name { get; }
    }
}

namespace AWAI.Shared
{
    public static class Helpers
    {
        /// <summary>The time as OData text in UTC, e.g. 2024-05-10T22:00:00Z (an unspecified time counts as local).</summary>
        public static string DateTimeToODataString(DateTime value) =>
            value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);

        /// <summary>The time as OData text with its offset, e.g. 2024-05-11T00:00:00+02:00.</summary>
        public static string DateTimeOffsetToODataString(DateTimeOffset value) =>
            value.ToString("yyyy-MM-dd'T'HH:mm:sszzz", CultureInfo.InvariantCulture);
    }
}
