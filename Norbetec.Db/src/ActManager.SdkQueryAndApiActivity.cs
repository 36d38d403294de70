/*
 * Builds Act! record queries and creates scheduled activities for a contact. QueryRecordIds copies
 * the caller's criteria and stamps them with the queried record type. It collects the result
 * columns and, when a filter field is given, adds a cutoff criterion of today plus offset days. It
 * then asks sdkLookupEngine for all records or for filtered ones, and reads the first column of
 * the first table as record Guids. Field descriptors are resolved by case-insensitive display name
 * per record type. CreateActivity picks the SDK or API path from ActConnectionType, and the API
 * path inserts at most one activity through awaiFramework for the first notice setting whose
 * signed day offset matches.
 */
namespace Norbetec.Db
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Act.Framework;
    using Act.Framework.Contacts;
    using Act.Framework.CustomEntities;
    using Act.Framework.MutableEntities;
    using AWAI.Framework;
    using AWAI.Framework.Classes;
    using AWAI.Framework.Enums;
    using EVLEVAN.Logging;
    using Norbetec.Config;
    using Norbetec.Config.Enums;
    using Norbetec.Db.Entities;
    using Norbetec.Db.Enums;
    using Norbetec.Db.Sdk;
    using Norbetec.Localization;

    /// <summary>
    /// Act! QueryCriteria Helper
    /// </summary>
    public sealed partial class ActManager
    {
        #region SDK Functions
        /// <summary>
        /// Retrieves the record IDs matching the criteria.
        /// </summary>
        /// <returns>List of record IDs</returns>
        ///
        private List<Guid> QueryRecordIds(RecordType recordType, string tableName, int offset, string filter, List<CriteriaObject> criteriaList)
        {
            // Each criterion is rebuilt rather than reused, so RecordType can be forced to the
            // queried type without touching the caller's objects.
            List<CriteriaObject> QueryValues = new List<CriteriaObject>();

            DataSet dataSet = null;

            foreach (CriteriaObject criteria in criteriaList)
            {
                // A single criterion without an operator aborts the whole query with a localized
                // exception before any lookup runs.
                if (criteria.OperatorObject == null)
                {
                    throw new Exception(LocalizationLookup.Instance.GetString("TempValidationQueryOperatorNull"));
                }

                CriteriaObject query = new CriteriaObject() { AndOr = criteria.AndOr, FieldName = criteria.FieldName, LBracket = criteria.LBracket, OperatorObject = criteria.OperatorObject, RBracket = criteria.RBracket, RecordType = recordType, Value = criteria.Value };
                QueryValues.Add(query);
            }

            // The cutoff is today's date shifted by offset days: offset -7 logs the date a week
            // ago, and offset 0 logs today.
            Logger.Instance.Log("Query After: " + (DateTime.Now.Date + TimeSpan.FromDays(offset)).ToShortDateString());

            List<CustomizeColumnsObject> columns = new List<CustomizeColumnsObject>();
            // Set when a caller criterion already targets the filter field on the same record
            // type, ignoring case, so the cutoff field is not added as a second column below.
            bool alreadyContains = false;

            foreach (CriteriaObject qli in QueryValues)
            {
                // One column is requested per criterion field, and Contains screens out repeats as
                // far as CustomizeColumnsObject equality treats them as the same.
                CustomizeColumnsObject cco = new CustomizeColumnsObject(qli.RecordType, qli.FieldName);
                if ((qli.RecordType == recordType) && (qli.FieldName.ToLower() == filter.ToLower()))
                {
                    alreadyContains = true;
                }

                if (!columns.Contains(cco))
                {
                    columns.Add(cco);
                }
            }

            // The descriptor lookup only supplies the stored display name for the extra column; a
            // failed lookup is logged by the helper and does not stop the query.
            if (!string.IsNullOrEmpty(filter))
            {
                MutableEntityFieldDescriptor mefd = null;

                // For any record type other than Contact, Opportunity or CustomTable, no field is
                // looked up and mefd stays null.
                if (recordType == RecordType.Contact)
                {
                    mefd = this.FindContactField(filter);
                }
                else if (recordType == RecordType.Opportunity)
                {
                    mefd = this.FindMutableField(filter);
                }
                else if (recordType == RecordType.CustomTable)
                {
                    mefd = this.FindCustomEntityField(tableName, filter);
                }

                if (!alreadyContains)
                {
                    // The extra column is created for the queried record type. If no field with
                    // that display name is found, the column takes the filter name as given.
                    CustomizeColumnsObject cco = new CustomizeColumnsObject(recordType, mefd?.DisplayName ?? filter);

                    columns.Add(cco);
                }
            }

            // The cutoff criterion is joined with And after the caller's criteria and compares the
            // filter field with less-than-or-equal. With offset 0, records whose field falls on or
            // before today match; with offset 30, records up to thirty days ahead match.
            if (!string.IsNullOrEmpty(filter))
            {
                QueryValues.Add(new CriteriaObject() { AndOr = "And", FieldName = filter, OperatorObject = new QueryOperator(QueryOperatorEnum.LessThanOrEqualTo), RecordType = recordType, Value = (DateTime.Now.Date + TimeSpan.FromDays(offset)).ToShortDateString() });
            }

            // The list can be empty only when there were no caller criteria and no filter. In that
            // case the column list is also cleared and every record of the table is looked up.
            if (QueryValues.Count == 0)
            {
                columns = new List<CustomizeColumnsObject>();
                dataSet = sdkLookupEngine.LookupAllRecords(tableName, columns);
            }
            else
            {
                dataSet = sdkLookupEngine.LookupRecordsWithFilter(tableName, QueryValues, columns);
            }

            Logger.Instance.Log("Query Complete.");
            // The first column of the first table is taken as the record ID. Each value is
            // converted through its string form to a Guid, so a value that does not parse as a
            // Guid throws a FormatException.
            List<Guid> recordKeys = dataSet.Tables[0].Select().AsEnumerable().Select(r => new Guid(r[0].ToString())).ToList();
            Logger.Instance.Log("DataRow Id Count: " + recordKeys?.Count);

            return recordKeys;
        }

        /// <summary>
        /// Returns the first contact field whose DisplayName equals localizationKey, ignoring case.
        /// If nothing matches it logs an error and returns null.
        /// </summary>
        private ContactFieldDescriptor FindContactField(string localizationKey)
        {
            foreach (ContactFieldDescriptor field in ActFwk.Contacts.GetMutableEntityFieldDescriptors())
            {
                if (field.DisplayName.ToLower() == localizationKey.ToLower())
                {
                    return field;
                }
            }

            Logger.Instance.Log($"Unable to retrieve desired field from SDK. Value: {localizationKey}", LogLevel.Error);
            return null;
        }

        /// <summary>
        /// Same search as the contact lookup, but over the opportunity field descriptors.
        /// </summary>
        private MutableEntityFieldDescriptor FindMutableField(string localizationKey)
        {
            foreach (MutableEntityFieldDescriptor field in ActFwk.Opportunities.GetMutableEntityFieldDescriptors())
            {
                if (field.DisplayName.ToLower() == localizationKey.ToLower())
                {
                    return field;
                }
            }

            Logger.Instance.Log($"Unable to retrieve desired field from SDK. Value: {localizationKey}", LogLevel.Error);
            return null;
        }

        /// <summary>
        /// The custom entity is resolved by tableName and its field metadata is searched by display
        /// name, ignoring case. An exception from the descriptor or metadata calls is caught and
        /// logged, and null is returned, so the caller falls back to the raw filter name.
        /// </summary>
        private MutableEntityFieldDescriptor FindCustomEntityField(string tableName, string localizationKey)
        {
            try
            {
                CustomEntityDescriptor ced = ActFwk.CustomEntities.GetEntityDescriptor(tableName); // CustomActivity
                foreach (CustomEntityFieldDescriptor field in ActFwk.CustomEntities.GetSubEntityManager<CustomSubEntity>(ced).GetCustomEntityFieldMetaData())
                {
                    if (field.DisplayName.ToLower() == localizationKey.ToLower())
                    {
                        return field;
                    }
                }

                Logger.Instance.Log($"Unable to retrieve desired field from SDK. Value: {localizationKey}", LogLevel.Error);
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(string.Format("Unable to retrieve Custom Activity field from SDK. Error: {0}", ex.Message));
            }

            return null;
        }
        #endregion

        #region Api Logic

        /// <summary>
        /// Creates an instance of an activity
        /// </summary>
        /// <param name="contactId">the contact id this is associated to</param>
        /// <param name="noticeOptions">the inner notice options</param>
        /// <param name="eventOffset">the event offset value</param>
        /// <param name="targetOpportunity">the associated opportunity</param>
        /// <returns>true if contact needs to be set to inactive</returns>
        public bool CreateActivity(NoticeOptions noticeOptions, Guid contactId, int eventOffset, GenericEntity targetOpportunity)
        {
            // Only the Sdk and API connection types create anything; any other value returns false
            // without touching the contact.
            if (this.ActConnectionType == ActConnectionType.Sdk)
            {
                return this.AppendActivities(noticeOptions, contactId, eventOffset, targetOpportunity);
            }
            else if (this.ActConnectionType == ActConnectionType.API)
            {
                return this.CreateActivitiesForContact(noticeOptions, contactId, eventOffset, targetOpportunity);
            }

            return false;
        }

        /// <summary>
        /// Creates an instance of an activity (using API)
        /// </summary>
        /// <param name="contactId">the contact id this is associated to</param>
        /// <param name="noticeOptions">the inner notice options</param>
        /// <param name="eventOffset">the event offset value</param>
        /// <param name="targetOpportunity">the associated opportunity</param>
        /// <returns>true if contact needs to be set to inactive</returns>
        private bool CreateActivitiesForContact(NoticeOptions noticeOptions, Guid contactId, int eventOffset, GenericEntity targetOpportunity)
        {
            // Becomes true only when the matched setting flags the contact as inactive. It is set
            // before the insert, so an exception during insertion can still leave true as the
            // result.
            bool returnValue = false;

            try
            {
                // Any failure in this block, including the cast when the loaded entity is not a
                // Contact, is caught below and only logged.
                AWAI.Framework.Classes.Contact contact = (AWAI.Framework.Classes.Contact)ActManager.awaiFramework.LoadEntityFromId(contactId);

                foreach (ActivitySetting I in noticeOptions.ActivitySettings)
                {
                    // Before yields a positive offset and After a negative one: Day 5 Before gives
                    // 5 and Day 5 After gives -5. A setting applies only when this value equals
                    // eventOffset.
                    int daysOffset = 0;
                    if (I.DaySetting.BeforeOrAfter == BeforeOrAfter.Before)
                    {
                        daysOffset = I.DaySetting.Day;
                    }
                    else
                    {
                        daysOffset = I.DaySetting.Day * -1;
                    }

                    // The return at the end of this branch means only the first matching setting
                    // creates an activity; later settings with the same offset are ignored.
                    if (daysOffset == eventOffset)
                    {
                        if (I.ContactInactive)
                        {
                            returnValue = true;
                        }

                        Activity newActivity = new Activity();

                        Guid assignedUserId = Guid.Empty;

                        // Both dates count back from today plus eventOffset. With eventOffset 5,
                        // DueDaysInSchedulerCalendar 2 and EndInDays 1, the start is today+3 at
                        // I.Time and the end is today+4 at I.TimeEndTime.
                        var eventOffsetBase = DateTime.Now.Date.Add(TimeSpan.FromDays(eventOffset));

                        // determine what day we are going to write this out to the scheduler's due day based on days in the future or past
                        var eventDate = eventOffsetBase.Subtract(TimeSpan.FromDays(I.DueDaysInSchedulerCalendar));
                        var endDateEventDate = eventOffsetBase.Subtract(TimeSpan.FromDays(I.EndInDays));

                        // Rebuilding the value keeps the calendar day, takes the clock time from
                        // the setting and drops milliseconds. The result has Unspecified kind, so
                        // the DateTimeOffset built from it below uses the local offset.
                        eventDate = new DateTime(eventDate.Year, eventDate.Month, eventDate.Day, I.Time.Hour, I.Time.Minute, I.Time.Second, 0);

                        endDateEventDate = new DateTime(endDateEventDate.Year, endDateEventDate.Month, endDateEventDate.Day, I.TimeEndTime.Hour, I.TimeEndTime.Minute, I.TimeEndTime.Second, 0);

                        // loop through the users until we find the one that matches and set the UserId variable
                        foreach (AWAI.Framework.Classes.User user in ActManager.awaiFramework.GetUsers())
                        {
                            // The first user that matches wins. The record-manager comparison is
                            // case-sensitive, while the ScheduleWith comparison ignores case.
                            if (I.ScheduleWithRecordManager)
                            {
                                if (user.LogInName != contact.RecordManager)
                                {
                                    continue;
                                }
                            }
                            else if (user.LogInName.ToLower() != I.ScheduleWith.ToLower())
                            {
                                continue;
                            }

                            assignedUserId = user.UserId;
                            break;
                        }

                        // log if userId is empty so we can figure out why no user was matched
                        // usually because the user has left the company and the configuration doesn't have a valid user
                        if (assignedUserId == Guid.Empty)
                        {
                            Logger.Instance.Log("USERID EMPTY", LogLevel.Error);
                        }

                        // If no user matched, Guid.Empty is used here and again in the organizer
                        // reassignment below.
                        newActivity.ScheduledForId = assignedUserId;

                        newActivity.StartTime = new DateTimeOffset(eventDate);
                        newActivity.EndTime = new DateTimeOffset(endDateEventDate);
                        newActivity.IsTimeless = I.IsTimeless;
                        newActivity.Subject = I.Regarding;

                        newActivity.Contacts = new List<ContactLink>
                        {
                            new ContactLink
                            {
                                Id = contact.Id,
                            },
                        };

                        newActivity.IsAlarmed = I.IsAlarmEnabled;
                        newActivity.LeadMinutes = I.Alarm;
                        newActivity.ActivityTypeName = I.ActivityCategory;
                        newActivity.ActivityPriorityName = I.Priority;

                        // The opportunity link is added only when an opportunity is passed;
                        // otherwise the activity is linked to the contact alone.
                        if (targetOpportunity != null)
                        {
                            newActivity.Opportunities = new List<OpportunityLink>()
                            {
                                new OpportunityLink()
                                {
                                    Id = targetOpportunity.Id
                                }
                            };
                        }

                        Logger.Instance.Log("Start : Creating Activity");

                        // create the activity
                        newActivity = ActManager.awaiFramework.InsertActivity(newActivity);

                        Logger.Instance.Log("End : Creating Activity");

                        // This needs the Id returned by InsertActivity, so it must run after the
                        // insert. It points the organizer at the same user the activity is
                        // scheduled for.
                        ActManager.awaiFramework.ReassignActivityOrganizer(newActivity.Id, assignedUserId);
                        return returnValue;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(string.Format("CreateActivity Exception => {0}", ex.Message), LogLevel.Error);
            }

            // Reached when no setting's offset matched eventOffset, or after a logged exception;
            // the value is false unless a matched setting had already set it.
            return returnValue;
        }
        #endregion
    }
}
