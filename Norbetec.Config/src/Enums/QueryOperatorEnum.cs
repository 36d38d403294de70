namespace Norbetec.Config.Enums
{
    public enum QueryOperatorEnum
    {
        /// <summary>
        /// None is zero, so an unset operator applies no comparison.
        /// </summary>
        None,
        Contains,
        ContainsData,
        DoesNotContain,
        DoesNotContainData,
        EndsWith,
        EqualTo,
        GreaterThan,
        GreaterThanOrEqualTo,
        LessThan,
        LessThanOrEqualTo,
        NotEqualTo,
        StartsWith,
        /// <summary>
        /// Date operators follow; their numbers depend on position, so append new operators after
        /// LastYear rather than between.
        /// </summary>
        AfterNext,
        DayEquals,          // Special filters
        MonthEquals,        // Special filters
        OlderThan,
        OnOrAfter,
        OnOrBefore,
        WithinLast,
        WithinNext,
        YearEquals,         // Special filters
        /// <summary>
        /// These period filters take no value of their own.
        /// </summary>
        CurrentMonth,       // Special filters
        CurrentYear,        // Special filters
        NextMonth,          // Special filters
        LastMonth,          // Special filters
        NextYear,           // Special filters
        LastYear,           // Special filters
        ContainedBy,        // value is in a list
        Advanced,
        DatesBetween,
        DaysBeforeToday,    // date after today minus N days
        DaysAfterToday,     // date on or before today plus N days
        GreaterThenDate,    // after a date (annual events by day and month)
        LessThenDate,       // before a date (annual events by day and month)
    }
}    
