/*
 * Turns configured query criteria into filter criteria for the record framework, pages through
 * matching record IDs, and maps custom sub-entities into generic field/value objects. GetEntityIds
 * sends the criteria through GetFilterCriteria, which resolves each one against the section's
 * database fields and uses GetFilterOpertor to pick its operator. It then puts any date-offset
 * criteria in front and fetches 500 IDs per page from awaiFramework until an empty page comes
 * back. Field selection and page size are set on the shared awaiFramework instance before each
 * fetch. ExecuteQueryForRecord loads full contacts or opportunities by the IDs that QueryRecordIds
 * returns.
 */
using Act.Framework;
using Act.Framework.CustomEntities;
using Act.Framework.Entities;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;
using AWAI.Framework;
using AWAI.Framework.Classes;
using AWAI.Framework.Filtering;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Localization;
using KQC.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using AWAI.Shared;
using Act.Framework.ComponentModel;
using Norbetec.Db.Api;

namespace Norbetec.Db
{
    public sealed partial class ActManager
    {
        /// <summary>
        /// Maps each custom sub-entity to a GenericEntity carrying its ID, audit values, the
        /// section's field values and its contact links. When fieldDisplayNames is given, only
        /// fields whose display name appears in it exactly (case-sensitive) are read. A
        /// two-argument call binds to the overload below, because C# prefers a candidate that needs
        /// no default arguments.
        /// </summary>
        private List<GenericEntity> GetGenericEntities(CustomEntityList<CustomSubEntity> entities, string sectionAlias, List<string> fieldDisplayNames = null)
        {
            var result = new List<GenericEntity>();

            // A null list yields an empty result rather than an exception, so callers can always
            // iterate.
            if (entities == null)
                return result;

            foreach (var e in entities)
            {
                GenericEntity genericEntity = new GenericEntity();
                MutableEntityFieldDescriptor fieldDescriptor = null;
                // Field definitions are keyed by the upper-cased section alias, so the alias may
                // arrive in any case.
                var fieldsToParse = DatabaseFields[(sectionAlias).ToUpper()];

                if (fieldDisplayNames != null)
                    fieldsToParse = fieldsToParse.Where(a => fieldDisplayNames.Contains(a.FieldDisplayName)).ToList();

                genericEntity.Id = e.ID;
                genericEntity.CreateDate = e.Created;
                genericEntity.EditDate = e.LastModified;
                genericEntity.RecordCreator = e.RecordCreator;
                genericEntity.RecordManager = e.RecordManager;

                foreach (var f in fieldsToParse)
                {
                    // The descriptor is looked up by display name. A field with no descriptor is
                    // logged and left out, so an entity can end up with fewer fields than the
                    // section defines.
                    fieldDescriptor = FindCustomEntityField(sectionAlias, f.FieldDisplayName);

                    if (fieldDescriptor == null)
                    {
                        Logger.Instance.Log(Lookup.Strings2.Get(838) + f.FieldDisplayName);
                        continue;
                    }

                    genericEntity.Fields.Add(new GenericFieldValue()
                    {
                        Alias = fieldDescriptor.Alias,
                        DisplayName = fieldDescriptor.DisplayName,
                        Value = fieldDescriptor.GetValue(e),
                        FieldType = ParseEnum<GenericFieldType>(fieldDescriptor.ACTFieldType.ToString())
                    });

                    // The list is rebuilt on every field pass, so the links end up holding the
                    // entity's contacts once, not once per field.
                    genericEntity.ContactLinks = new List<EntityLink>();

                    Act.Framework.Contacts.ContactList contacts = e.GetContacts(null);

                    if (contacts != null)
                    {
                        foreach (var item in contacts)
                        {
                            genericEntity.ContactLinks.Add(new EntityLink()
                            {
                                Id = item.ID
                            });
                        }
                    }
                }

                result.Add(genericEntity);
            }

            return result;
        }

        /// <summary>
        /// Does the same mapping as the overload above, but always reads every field the section
        /// defines, since there is no display-name filter.
        /// </summary>
        private List<GenericEntity> GetGenericEntities(CustomEntityList<CustomSubEntity> entities, string sectionAlias)
        {
            var result = new List<GenericEntity>();

            if (entities == null)
                return result;

            foreach (var e in entities)
            {
                GenericEntity genericEntity = new GenericEntity();
                MutableEntityFieldDescriptor fieldDescriptor = null;
                var fieldsToParse = DatabaseFields[(sectionAlias).ToUpper()];

                genericEntity.Id = e.ID;
                genericEntity.CreateDate = e.Created;
                genericEntity.EditDate = e.LastModified;
                genericEntity.RecordCreator = e.RecordCreator;
                genericEntity.RecordManager = e.RecordManager;

                foreach (var f in fieldsToParse)
                {
                    fieldDescriptor = FindCustomEntityField(sectionAlias, f.FieldDisplayName);

                    if (fieldDescriptor == null)
                    {
                        // As above, a field with no descriptor is logged and skipped instead of
                        // failing the whole entity.
                        Logger.Instance.Log(Lookup.Strings2.Get(838) + f.FieldDisplayName);
                        continue;
                    }

                    genericEntity.Fields.Add(new GenericFieldValue()
                    {
                        Alias = fieldDescriptor.Alias,
                        DisplayName = fieldDescriptor.DisplayName,
                        Value = fieldDescriptor.GetValue(e),
                        FieldType = ParseEnum<GenericFieldType>(fieldDescriptor.ACTFieldType.ToString())
                    });

                    genericEntity.ContactLinks = new List<EntityLink>();

                    Act.Framework.Contacts.ContactList contacts = e.GetContacts(null);

                    if (contacts != null)
                    {
                        foreach (var item in contacts)
                        {
                            genericEntity.ContactLinks.Add(new EntityLink()
                            {
                                Id = item.ID
                            });
                        }
                    }
                }

                result.Add(genericEntity);
            }

            return result;
        }

        /// <summary>
        /// Replaces every occurrence of lookup string 968 with lookup string 974 and passes null
        /// through. String values use this before GetFilterCriteria wraps them in string 968, so
        /// the value's own occurrences cannot end the wrapped value early.
        /// </summary>
        private string QuoteField(string s)
        {
            if (s == null)
                return null;

            return s.Replace(Lookup.Strings2.Get(968), Lookup.Strings2.Get(974));
        }

        /// <summary>
        /// Builds filter criteria from configured criteria. Each one maps to one filter, except
        /// MonthIs on a field that is not an annual event, which maps to two.
        /// </summary>
        private List<FilterCriteria> GetFilterCriteria(List<CriteriaObject> criteria, List<GenericField> databaseFields)
        {
            var filterCriteria = new List<FilterCriteria>();

            foreach (var q in criteria)
            {
                // A criterion without an operator cannot be mapped, so the whole build fails
                // instead of skipping it.
                if (q.OperatorObject == null)
                    throw new Exception(Lookup.Strings2.Get(982));

                // The configured field name is matched case-insensitively against display names.
                // The filter, however, uses the field's internal Name.
                var dbField = databaseFields.FirstOrDefault(d => d.FieldDisplayName.ToUpper() == q.FieldName.ToUpper());

                if (dbField == null)
                    throw new Exception(Lookup.Strings2.Get(1114) + q.FieldName);

                Operator op = GetFilterOpertor(q.OperatorObject);

                // This writes the default back onto the caller's criterion, not just onto the
                // filter being built.
                if (string.IsNullOrEmpty(q.AndOr))
                    q.AndOr = Lookup.Strings2.Get(1152);

                FilterCriteria filterCritiera = new FilterCriteria()
                {
                    AndOr = (AndOr)Enum.Parse(typeof(AndOr), q.AndOr),
                    CaseInsensitiveSearch = true,
                    FieldName = dbField.Name,
                    IsCustomField = dbField.IsCustom,
                    LeftBracket = q.LBracket,
                    Operator = op,
                    RightBracket = q.RBracket,
                    Value = q.Value
                };

                // Two field aliases are filtered under a different field name than their database
                // Name.
                if (dbField.FieldAlias?.ToUpper() == Lookup.Strings2.Get(1162))
                {
                    filterCritiera.FieldName = Lookup.Strings2.Get(1184);
                }
                else if (dbField.FieldAlias?.ToUpper() == Lookup.Strings2.Get(1200))
                {
                    filterCritiera.FieldName = Lookup.Strings2.Get(1226);
                }

                // Date-like fields get a computed date value, and their search is not
                // case-insensitive.
                if (dbField.FieldType == GenericFieldType.Date || dbField.FieldType == GenericFieldType.DateTime || dbField.FieldType == GenericFieldType.AnnualEvent)
                {
                    filterCritiera.CaseInsensitiveSearch = false;

                    // CurrentYear and CurrentMonth ignore the configured value and use the current
                    // year or month number. GetFilterOpertor maps them to YearIs and MonthIs.
                    if (q.OperatorObject.Operator == QueryOperatorEnum.CurrentYear)
                        filterCritiera.Value = DateTime.Now.Year.ToString();
                    else if (q.OperatorObject.Operator == QueryOperatorEnum.CurrentMonth)
                        filterCritiera.Value = DateTime.Now.Month.ToString();
                    else if (q.OperatorObject.Operator == QueryOperatorEnum.DaysBeforeToday)
                        filterCritiera.Value = AWAI.Shared.Helpers.DateTimeToODataString(DateTime.Now.AddDays(-Int32.Parse(filterCritiera.Value)));
                    else if (q.OperatorObject.Operator == QueryOperatorEnum.Advanced)
                        filterCritiera.Value = filterCritiera.Value;
                    else if (q.OperatorObject.Operator == QueryOperatorEnum.DaysAfterToday)
                        filterCritiera.Value = AWAI.Shared.Helpers.DateTimeOffsetToODataString(DateTimeOffset.Now.AddDays(Double.Parse(filterCritiera.Value)));                    
                    else if (q.Value == QuerySpecialValues.Yesterday.ToString())
                        filterCritiera.Value = AWAI.Shared.Helpers.DateTimeToODataString(DateTime.Now.Date.AddDays(-1));
                    else if (q.Value == QuerySpecialValues.Today.ToString())
                        filterCritiera.Value = AWAI.Shared.Helpers.DateTimeToODataString(DateTime.Now.Date);
                    else if (q.Value == QuerySpecialValues.Tomorrow.ToString())
                        filterCritiera.Value = AWAI.Shared.Helpers.DateTimeToODataString(DateTime.Now.Date.AddDays(1));
                    else
                        filterCritiera.Value = AWAI.Shared.Helpers.DateTimeToODataString(DateTime.Parse(QuoteField(filterCritiera.Value)).Date);
                }
                else if (dbField.FieldType != GenericFieldType.Decimal && dbField.FieldType != GenericFieldType.Number && dbField.FieldType != GenericFieldType.Currency && dbField.FieldType != GenericFieldType.TinyInt)
                {
                    filterCritiera.Value = Lookup.Strings2.Get(968) + QuoteField(q.Value) + Lookup.Strings2.Get(968);
                }
                else if (dbField.FieldType == GenericFieldType.TinyInt)
                {
                    // The field name is compared in lower case, and one specific TinyInt field is
                    // filtered under another name.
                    if (dbField.Name.ToLower() == Lookup.Strings2.Get(1244))
                    {
                        filterCritiera.FieldName = Lookup.Strings2.Get(1292);
                    }

                    string filterValue = filterCritiera.Value;

                    // Status words are matched case-insensitively and replaced by their lookup
                    // values. Any other value, including null, is kept unchanged because no case
                    // matches it.
                    switch (filterValue?.ToLower())
                    {
                        case var status when
                            status == QuerySpecialStatus.Active.ToString().ToLower():
                            filterValue = Lookup.Strings2.Get(1308);
                            break;

                        case var status when
                            status == QuerySpecialStatus.Inactive.ToString().ToLower():
                            filterValue = Lookup.Strings2.Get(1324);
                            break;

                        case var status when
                            status == QuerySpecialStatus.Suspended.ToString().ToLower():
                            filterValue = Lookup.Strings2.Get(1356);
                            break;

                        case var status when
                            status == QuerySpecialStatus.Deceased.ToString().ToLower():
                            filterValue = Lookup.Strings2.Get(1390);
                            break;
                    }

                    filterCritiera.Value = filterValue;
                }
                else
                {
                    // Numeric values are not wrapped, only escaped.
                    filterCritiera.Value = QuoteField(filterCritiera.Value);
                }

                // Left empty unless the month branch below fills it. It is added to the list only
                // in that branch.
                FilterCriteria newFilter = new FilterCriteria();

                // MonthIs also gets an extra YearIs criterion for the current year, added just
                // before it; without it the month would match that month in every year, as it
                // should only on an annual event. For example, a query run in month 3 filters on
                // month "3" and on this year. The year takes the criterion's AndOr and left
                // bracket, the month follows it with And, and the two are bracketed together.
                if (q.OperatorObject.Operator == QueryOperatorEnum.CurrentMonth && dbField.FieldType != GenericFieldType.AnnualEvent)
                {
                    newFilter = new FilterCriteria()
                    {
                        AndOr = filterCritiera.AndOr,
                        LeftBracket = filterCritiera.LeftBracket + Lookup.Strings2.Get(1524),
                        FieldName = filterCritiera.FieldName,
                        IsCustomField = filterCritiera.IsCustomField,
                        Operator = Operator.YearIs,
                        Value = DateTime.Now.Year.ToString()
                    };

                    filterCritiera.AndOr = AndOr.And;
                    filterCritiera.LeftBracket = null;
                    filterCritiera.RightBracket = Lookup.Strings2.Get(1530) + filterCritiera.RightBracket;
                    filterCriteria.Add(newFilter);
                }

                filterCriteria.Add(filterCritiera);
            }

            return filterCriteria;
        }

        /// <summary>
        /// Maps the configuration's query operator to the filter framework's operator. The
        /// day-offset and current-period operators rely on GetFilterCriteria to compute their
        /// values. For example, DaysBeforeToday becomes IsAfter a computed date, and DatesBetween
        /// and Advanced carry the configured value through. Any unmapped operator throws with its
        /// name in the message.
        /// </summary>
        private Operator GetFilterOpertor(QueryOperator qq)
        {
            var o = qq.Operator;

            switch (o)
            {
                case QueryOperatorEnum.EqualTo:
                    return Operator.IsEqualTo;
                case QueryOperatorEnum.NotEqualTo:
                    return Operator.IsNotEqualTo;
                case QueryOperatorEnum.GreaterThan:
                    return Operator.IsAfter;
                case QueryOperatorEnum.GreaterThanOrEqualTo:
                    return Operator.IsOnOrAfter;
                case QueryOperatorEnum.LessThan:
                    return Operator.IsBefore;
                case QueryOperatorEnum.LessThanOrEqualTo:
                    return Operator.IsOnOrBefore;
                case QueryOperatorEnum.Contains:
                    return Operator.Like;
                case QueryOperatorEnum.DoesNotContain:
                    return Operator.NotLike;
                case QueryOperatorEnum.DoesNotContainData:
                    return Operator.IsNull;
                case QueryOperatorEnum.ContainsData:
                    return Operator.IsNotNull;
                case QueryOperatorEnum.YearEquals:
                    return Operator.YearIs;
                case QueryOperatorEnum.MonthEquals:
                    return Operator.MonthIs;
                case QueryOperatorEnum.DayEquals:
                    return Operator.DayIs;
                case QueryOperatorEnum.CurrentYear:
                    return Operator.YearIs;
                case QueryOperatorEnum.CurrentMonth:
                    return Operator.MonthIs;
                case QueryOperatorEnum.DaysBeforeToday:
                    return Operator.IsAfter;
                case QueryOperatorEnum.StartsWith:
                    return Operator.BeginsWith;
                case QueryOperatorEnum.ContainedBy:
                    return Operator.InList;
                case QueryOperatorEnum.DaysAfterToday:
                    return Operator.IsOnOrBefore;
                case QueryOperatorEnum.Advanced:
                    return Operator.Advanced;
                case QueryOperatorEnum.DatesBetween:
                    return Operator.DatesBetween;
                default:
                    throw new Exception(Lookup.Strings2.Get(1414) + qq.Operator.ToString() + Lookup.Strings2.Get(1442));
            }
        }

        /// <summary>
        /// Collects the IDs of every record of the given type that matches the criteria, plus an
        /// optional date-offset match on one field, by paging through awaiFramework. Duplicate IDs
        /// across pages collapse in the set. A record type other than Contact, Opportunity or
        /// CustomTable leaves the loop at once and returns an empty list.
        /// </summary>
        private List<Guid> GetEntityIds(RecordType recordType, string sectionAlias, int customQueryDateOffset, string customQueryFieldName, List<CriteriaObject> criteria)
        {
            var ids = new HashSet<Guid>();
            List<FilterCriteria> additionalCriteria = new List<FilterCriteria>();
            var dbFields = DatabaseFields[(sectionAlias).ToUpper()];
            int offSet = 0;

            // With a field name given, records whose date in that field falls
            // customQueryDateOffset days from today also have to match. These criteria go ahead of
            // the configured ones.
            if (!string.IsNullOrEmpty(customQueryFieldName))
            {
                var renewalDbField = dbFields.FirstOrDefault(e => e.FieldDisplayName == customQueryFieldName);

                // Unlike GetFilterCriteria, this lookup compares display names exactly, including
                // case.
                if (renewalDbField == null)
                    throw new Exception(Lookup.Strings2.Get(1114) + customQueryFieldName);

                // Annual events match on day and month only, bracketed together, so the year is
                // ignored. With an offset of 7, an event falling seven days from now matches in
                // any year.
                if (renewalDbField.FieldType == GenericFieldType.AnnualEvent)
                {
                    additionalCriteria = new List<FilterCriteria>
                    {
                        new FilterCriteria
                        {
                            LeftBracket = Lookup.Strings2.Get(1524),
                            FieldName = renewalDbField.Name,
                            IsCustomField = renewalDbField.IsCustom,
                            Operator = Operator.DayIs,
                            Value = DateTime.Now.AddDays(customQueryDateOffset).Day.ToString(),
                            AndOr = AndOr.And
                        },
                        new FilterCriteria()
                        {
                            FieldName = renewalDbField.Name,
                            IsCustomField = renewalDbField.IsCustom,
                            Operator=Operator.MonthIs,
                            Value = DateTime.Now.AddDays(customQueryDateOffset).Month.ToString(),
                            AndOr = AndOr.And,
                            RightBracket = Lookup.Strings2.Get(1530)
                        }
                    };
                }
                else
                {
                    // Other date fields must equal the exact date at midnight that is offset days
                    // from today, for example seven days ahead for an offset of 7.
                    additionalCriteria = new List<FilterCriteria>
                    {
                        new FilterCriteria()
                        {
                            FieldName = renewalDbField.Name,
                            IsCustomField = renewalDbField.IsCustom,
                            Operator=Operator.IsEqualTo,
                            Value = AWAI.Shared.Helpers.DateTimeToODataString(DateTime.Now.Date.AddDays(customQueryDateOffset)),
                            AndOr = AndOr.And
                        }
                    };
                }
            }

            var filterCriteria = GetFilterCriteria(criteria, dbFields);

            // Page size is set on the shared framework instance, and each loop step advances the
            // offset by that same value.
            awaiFramework.RecordsPerPage = 500;

            // The configured criteria follow the offset criteria, so the offset criteria are
            // evaluated first.
            additionalCriteria.AddRange(filterCriteria);

            while (true)
            {
                if (recordType == RecordType.Contact)
                {
                    // Only the one field named by lookup string 1536 is requested per record,
                    // since only the ID is used.
                    awaiFramework.ContactFieldsToSelect = new List<FieldSelection>() {
                        new FieldSelection(Lookup.Strings2.Get(1536))
                    };

                    List<Contact> contacts = null;

                    // With no criteria at all, the unfiltered fetch runs, and every record of the
                    // type is paged through.
                    contacts = additionalCriteria.Count == 0 ? awaiFramework.GetContacts(offSet) : awaiFramework.GetContacts(additionalCriteria, offSet);

                    // A null or empty page ends paging. This is the loop's only exit for this
                    // record type.
                    if (contacts == null || contacts.Count == 0)
                        break;

                    ids.UnionWith(contacts.Select(c => c.ID));

                    offSet += awaiFramework.RecordsPerPage;
                }
                else if (recordType == RecordType.Opportunity)
                {
                    awaiFramework.OpportunityFieldsToSelect = new List<FieldSelection>() {
                        new FieldSelection(Lookup.Strings2.Get(1536))
                    };

                    List<Opportunity> opportunities = null;

                    opportunities = additionalCriteria.Count == 0 ? awaiFramework.GetOpportunities(offSet) : awaiFramework.GetOpportunities(additionalCriteria, offSet);

                    if (opportunities == null || opportunities.Count == 0)
                        break;

                    ids.UnionWith(opportunities.Select(c => c.ID));

                    offSet += awaiFramework.RecordsPerPage;
                }
                else if (recordType == RecordType.CustomTable)
                {
                    awaiFramework.CustomEntityFieldsToSelect = new List<FieldSelection>() {
                        new FieldSelection(Lookup.Strings2.Get(1536))
                    };

                    List<AWAI.Framework.Classes.CustomEntity> customEntities = null;

                    customEntities = additionalCriteria.Count == 0 ? awaiFramework.GetCustomEntities(sectionAlias, offSet) : awaiFramework.GetCustomEntities(sectionAlias, additionalCriteria, offSet);

                    if (customEntities == null || customEntities.Count == 0)
                        break;

                    ids.UnionWith(customEntities.Select(c => c.ID));

                    offSet += awaiFramework.RecordsPerPage;
                }
                else
                {
                    break;
                }
            }

            return ids.ToList();
        }

        private EntityList ExecuteQueryForRecord(RecordType recordType, string sectionAlias, int customQueryDateOffset, string customQueryFieldName, List<CriteriaObject> criteria)
        {
            // Gets matching IDs from QueryRecordIds and loads full records by those IDs with no
            // sort order.
            var ids = QueryRecordIds(recordType, sectionAlias, customQueryDateOffset, customQueryFieldName, criteria);

            // Returns null when no IDs come back or when the record type is neither Contact nor
            // Opportunity, so callers must handle null rather than an empty list.
            if (ids.Count != 0)
            {
                if (recordType == RecordType.Contact)
                {
                    return ActFwk.Contacts.GetContactsByID(new SortCriteria[0], ids.ToArray());
                }
                else if (recordType == RecordType.Opportunity)
                {
                    return ActFwk.Opportunities.GetOpportunitiesByID(new SortCriteria[0], ids.ToArray());
                }
            }

            return null;
        }
    }
}
