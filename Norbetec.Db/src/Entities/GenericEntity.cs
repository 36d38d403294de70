/*
 * Holds one record of a user-defined table as a list of typed field values plus links to contacts,
 * groups, companies and opportunities. Both lookup methods find the first field whose display name
 * or alias matches regardless of case, then pass it to FormatValue, which renders the raw value
 * according to the field type. Formatting follows the current culture, so output changes with
 * regional settings.
 */
using KQC.Logging;
using Norbetec.Db.Api;
using Norbetec.Db.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Norbetec.Db.Entities
{
    public class GenericEntity
    {
        public Guid Id { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime EditDate { get; set; }
        public string RecordManager { get; set; }
        public string RecordCreator { get; set; }

        public List<GenericFieldValue> Fields { get; set; }

        public List<EntityLink> ContactLinks { get; set; }
        public List<EntityLink> GroupLinks { get; set; }
        public List<EntityLink> CompanyLinks { get; set; }
        public List<EntityLink> OpportunityLinks { get; set; }

        /// <summary>
        /// Starts every list empty so a new entity can be filled with Add calls and searched
        /// without null checks.
        /// </summary>
        public GenericEntity()
        {
            ContactLinks = new List<EntityLink>();
            GroupLinks = new List<EntityLink>();
            CompanyLinks = new List<EntityLink>();
            OpportunityLinks = new List<EntityLink>();
            Fields = new List<GenericFieldValue>();
        }

        /// <summary>
        /// With duplicate display names the first match in Fields wins; no match gives null through
        /// FormatValue.
        /// </summary>
        public object GetValueByFieldDisplayName(string displayName)
        {
            var field = Fields.FirstOrDefault(x => string.Equals(x.DisplayName, displayName, StringComparison.CurrentCultureIgnoreCase));
            return FormatValue(field);
        }

        public object GetValueByFieldAliasName(string aliasName)
        {
            // Both sides are lowered with the current culture; fields without an alias are skipped
            // by the null-conditional, but a null aliasName throws here, outside FormatValue's
            // try.
            var field = Fields.FirstOrDefault(x => x.Alias?.ToLower() == aliasName.ToLower());
            return FormatValue(field);
        }

        /// <summary>
        /// Returns null for a missing field, a missing value or any exception, so callers cannot
        /// tell these cases apart.
        /// </summary>
        public object FormatValue(GenericFieldValue field)
        {
            try
            {
                if (field == null)
                {
                    return null;
                }
                else if (field.Value == null)
                {
                    return null;
                }
                else
                {
                    object value = null;
                    switch (field.FieldType)
                    {
                        // Time values may arrive as text in the shared date pattern, as
                        // DateTimeOffset or as DateTime; any other type leaves value null.
                        case GenericFieldType.Time:
                            if (field.Value is string)
                            {
                                // Parsing is culture-neutral, but the offset is then shifted to
                                // the machine's local zone, so the shown time depends on where the
                                // code runs; text not matching DatePattern throws and ends in the
                                // catch.
                                var utc = DateTimeOffset.ParseExact((field.Value.ToString()), FormatsRegisterService.DatePattern, CultureInfo.InvariantCulture);
                                DateTime time = utc.LocalDateTime;
                                value = time.ToShortTimeString();
                            }
                            else if (field.Value is DateTimeOffset)
                            {
                                var utc = (DateTimeOffset)field.Value;
                                DateTime time = utc.LocalDateTime;
                                value = time.ToShortTimeString();
                            }
                            else if (field.Value is DateTime)
                            {
                                // A plain DateTime is shown as is, with no zone conversion.
                                var time = (DateTime)field.Value;
                                value = time.ToShortTimeString();
                            }
                            break;
                        // Annual events are rendered exactly like dates, keeping only the local
                        // calendar day.
                        case GenericFieldType.Date:
                        case GenericFieldType.AnnualEvent:
                            {
                                value = field.Value;
                                if (value is string)
                                {
                                    var utc = DateTimeOffset.ParseExact((field.Value.ToString()), FormatsRegisterService.DatePattern, CultureInfo.InvariantCulture);
                                    DateTime date = utc.LocalDateTime;
                                    value = date.ToShortDateString();
                                }
                                else if (value is DateTimeOffset)
                                {
                                    var utc = (DateTimeOffset)value;
                                    DateTime date = utc.LocalDateTime;
                                    value = date.ToShortDateString();
                                }
                                else if (value is DateTime)
                                {
                                    var date = (DateTime)value;
                                    value = date.ToShortDateString();
                                }
                                else
                                {
                                    // Unrecognised value types are blanked rather than shown raw.
                                    value = null;
                                }
                            }
                            break;

                        case GenericFieldType.Currency:
                            {
                                // Parses the value's text with the current culture and formats it
                                // as that culture's currency; for example 12.5 under en-US becomes
                                // $12.50.
                                var currency = decimal.Parse(field.Value.ToString());
                                value = currency.ToString("C");
                            }
                            break;
                        case GenericFieldType.Decimal:
                        case GenericFieldType.DateTime:
                        // Decimals, date-times and any other type pass through unformatted.
                        default:
                            value = field.Value;
                            break;
                    }

                    return value;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged at error level, and the method then falls through to
                // return null.
                Logger.Instance.Log("Error occur during formatting date in Generic Entity " + ex.Message, LogLevel.Error);
            }

            return null;
        }
    }
}
