using Norbetec.Config.Enums;

namespace Norbetec.Config
{
    /// <summary>
    /// A day offset of a notice: Day days before or after the record's date field.
    /// </summary>
    public class DayObject
    {
        public int Day { get; set; }
        public BeforeOrAfter BeforeOrAfter { get; set; }
        public bool IsSelected { get; set; }

        /// <summary>
        /// The day of the week or of the month a day-of-week/day-of-month notice runs on.
        /// </summary>
        public string DowDomValue { get; set; }

        public DayObject()
        {
        }

        public DayObject(int day, BeforeOrAfter beforeOrAfter)
        {
            Day = day;
            BeforeOrAfter = beforeOrAfter;
        }

        /// <summary>
        /// Two days are equal when offset and side match, so a notice's list holds each day once.
        /// </summary>
        public override bool Equals(object o)
        {
            var d = o as DayObject;
            return d != null && d.Day == Day && d.BeforeOrAfter == BeforeOrAfter;
        }

        public override int GetHashCode()
        {
            return Day * 2 + (int)BeforeOrAfter;
        }

        public override string ToString()
        {
            return DowDomValue ?? Day + " " + BeforeOrAfter;
        }
    }
}
