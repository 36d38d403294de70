/*
 * Lists records, reads and maps activities, sets who may see a contact or opportunity, and gathers
 * the rows for database reports, and most public methods take one of two paths by
 * ActConnectionType. The Sdk path works through ActFwk and sdkLookupEngine, while the Api path
 * goes through awaiFramework, and both paths turn their results into shared types such as
 * GenericActivity, GenericUserTeam or a DataTable. For a connection type that is neither, the
 * getters return null or an empty list and the setters do nothing. GetOppsIdsForDbReport sets the
 * shared awaiFramework.OpportunityFieldsToSelect for one call and then clears it.
 */
using Act.Shared.Collections;
using AWAI.Framework.Classes;
using AWAI.Framework.Filtering;
using static AWAI.Shared.Helpers;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db.Api;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Db.Sdk;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CoreAct = global::Act.Framework;
using ActApi = global::AWAI.Framework;

namespace Norbetec.Db
{
    public sealed partial class ActManager
    {
        /// <summary>
        /// Returns the one column of resultField for the rows of entityName that pass withCriteria,
        /// or null when the lookup gives no DataSet. Columns are requested for every criteria field
        /// and for the result field. All records are read when there are no criteria and a filtered
        /// lookup is run otherwise. Every column but the first and the result column is then
        /// removed.
        /// </summary>
        public System.Data.DataTable GetNativeEntityDataSetSdk(RecordType recordType, string entityName, List<CriteriaObject> withCriteria, string resultField)
        {
            DataSet ds = null;
            // Criteria fields are requested as columns too, and are stripped again after the
            // lookup. Duplicates are skipped through List.Contains, which relies on the Equals of
            // CustomizeColumnsObject.
            List<CustomizeColumnsObject> customCols = new List<CustomizeColumnsObject>();
            foreach(CriteriaObject criteria in withCriteria)
            {
                CustomizeColumnsObject criteriaCol = new CustomizeColumnsObject(criteria.RecordType, criteria.FieldName);
                if (!customCols.Contains(criteriaCol))
                {
                    customCols.Add(criteriaCol);
                }
            }
            CustomizeColumnsObject resultCol = new CustomizeColumnsObject(recordType, resultField);
            if (!customCols.Contains(resultCol))
            {
                customCols.Add(resultCol);
            }
            if (withCriteria.Count == 0)
            {
                ds = sdkLookupEngine.LookupAllRecords(entityName, customCols);
            }
            else
            {
                // Each criterion is copied into a new CriteriaObject with the same seven
                // properties, so the engine is given new objects and not the caller's own.
                List<CriteriaObject> lineItems = new List<CriteriaObject>();
                foreach (CriteriaObject criteria in withCriteria)
                {
                    CriteriaObject li = new CriteriaObject()
                    {
                        AndOr = criteria.AndOr,
                        FieldName = criteria.FieldName,
                        Value = criteria.Value,
                        LBracket = criteria.LBracket,
                        RBracket = criteria.RBracket,
                        RecordType = criteria.RecordType,
                        OperatorObject = criteria.OperatorObject
                    };
                    lineItems.Add(li);
                }
                ds = sdkLookupEngine.LookupRecordsWithFilter(entityName, lineItems, customCols);
            }
            if(ds != null)
            {
                // Walks backwards from the last column down to index 1, so removing a column never
                // shifts one still to be visited, and column 0 is always kept whatever its name.
                // For example, with columns [key, Name, City] and City as the result alias, i=2
                // keeps City and i=1 removes Name, which leaves [key, City].
                for(int i= ds.Tables[0].Columns.Count - 1; i > 0; i--)
                {
                    string resultColName = ds.Tables[0].Columns[i].ColumnName;
                    // The alias is looked up again on every pass, matching the field's display
                    // name without regard to case. If no field matches, FindMatchingField returns
                    // null and reading FieldAlias throws.
                    string alias = FindMatchingField(resultCol, entityName).FieldAlias;
                    if(resultColName.ToLower() != alias.ToLower())
                    {
                        ds.Tables[0].Columns.RemoveAt(i);
                    }
                }
                // Only the first table of the DataSet is returned.
                return ds.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// Sends the request to the Sdk or Api version. The Api version takes no recordType, and
        /// null comes back for any other connection type.
        /// </summary>
        public System.Data.DataTable GetNativeEntityDataSet(RecordType recordType, string entityName, List<CriteriaObject> withCriteria, string resultField)
        {
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                return GetNativeEntityDataSetSdk(recordType, entityName, withCriteria, resultField);
            }
            else if (ActConnectionType == ActConnectionType.Api)
            {
                return GetNativeEntityDataSetApi(entityName, withCriteria, resultField);
            }
            return null;
        }

        /// <summary>
        /// Scans GetAllFields for the first field whose display name equals the column's FieldName,
        /// ignoring case, and returns null when none matches.
        /// </summary>
        GenericField FindMatchingField(CustomizeColumnsObject resultCol, string entityName)
        {
            foreach (GenericField f in GetAllFields(entityName))
            {
                if (f.FieldDisplayName.ToLower() == resultCol.FieldName.ToLower())
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// The Api path returns null when the activity is not found, while the Sdk result goes
        /// straight to MapFromActActivity.
        /// </summary>
        public GenericActivity GetActivityById(Guid id)
        {
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                CoreAct.Activities.Activity activity = GetActivityByIdSdk(id);
                return MapFromActActivity(activity);
            }
            else if (ActConnectionType == ActConnectionType.Api)
            {
                ActApi.Classes.Activity activity = GetAwaiActivityById(id);
                return activity == null ? null : MapFromAwaiActivity(activity);
            }
            return null;
        }

        /// <summary>
        /// Copies the Api activity field by field. ScheduledByID and ScheduledForId come straight
        /// from the Api object, whereas the Sdk mapping has to work them out from logons.
        /// </summary>
        GenericActivity MapFromAwaiActivity(ActApi.Classes.Activity activity)
        {
            GenericActivity ga = new GenericActivity();
            ga.Id = activity.Id;
            ga.AccessorID = activity.AccessorId;
            ga.IsCleared = activity.IsCleared;
            ga.IsAlarmed = activity.IsAlarmed;
            ga.LeadMinutes = activity.LeadMinutes;
            ga.AlarmDue = activity.AlarmDue;
            ga.ExternalID = activity.ExternalId;
            ga.Location = activity.Location;
            ga.IsTimeless = activity.IsTimeless;
            ga.ActivityPriorityName = activity.ActivityPriorityName;
            ga.ActivityTypeId = activity.ActivityTypeId;
            ga.ActivityTypeName = activity.ActivityTypeName;
            ga.Subject = activity.Subject;
            ga.ScheduledByID = activity.ScheduledById;
            ga.ScheduledBy = activity.ScheduledBy;
            ga.ScheduledFor = activity.ScheduledFor;
            ga.ScheduledForId = activity.ScheduledForId;
            ga.StartTime = activity.StartTime;
            ga.EndTime = activity.EndTime;
            // Contacts are read through the SubLinkedEntityBase view of the activity. A null list
            // adds no links.
            if (((SubLinkedEntityBase)activity).Contacts != null)
            {
                foreach (var contact in ((SubLinkedEntityBase)activity).Contacts)
                {
                    ga.ContactLink.Add(new EntityLink()
                    {
                        Id = contact.Id,
                        DisplayName = contact.DisplayName
                    });
                }
            }
            return ga;
        }

        /// <summary>
        /// Users are read into a list once, so both scheduled-user lookups search the same
        /// snapshot. Subject is taken from Regarding and the priority name from PriorityName.
        /// </summary>
        GenericActivity MapFromActActivity(CoreAct.Activities.Activity activity)
        {
            List<CoreAct.Users.User> users = ActFwk.Users.Users.ToList();
            GenericActivity ga = new GenericActivity();
            ga.Id = activity.ID;
            ga.AccessorID = activity.AccessorID;
            ga.IsCleared = activity.IsCleared;
            ga.IsAlarmed = activity.IsAlarmed;
            ga.LeadMinutes = activity.LeadMinutes;
            ga.AlarmDue = activity.AlarmDue;
            ga.ExternalID = activity.ExternalID;
            ga.Location = activity.Location;
            ga.IsTimeless = activity.IsTimeless;
            ga.ActivityPriorityName = activity.PriorityName;
            ga.ActivityTypeId = activity.ActivityTypeID;
            ga.ActivityTypeName = activity.ActivityTypeName;
            ga.Subject = activity.Regarding;
            // The ID is found by an exact, case-sensitive match of UserLogOn against the
            // ScheduledBy string. For example, ScheduledBy "jsmith" with a user whose logon is
            // "JSmith" gives Guid.Empty.
            CoreAct.Users.User scheduledByUser = users.FirstOrDefault(user => user.UserLogOn == activity.ScheduledBy);
            ga.ScheduledByID = scheduledByUser == null ? Guid.Empty : scheduledByUser.ID;
            ga.ScheduledBy = activity.ScheduledBy;
            ga.ScheduledFor = activity.ScheduledFor;
            CoreAct.Users.User scheduledForUser = users.FirstOrDefault(user => user.UserLogOn == activity.ScheduledFor);
            ga.ScheduledForId = scheduledForUser == null ? Guid.Empty : scheduledForUser.ID;
            ga.StartTime = activity.StartTime;
            ga.EndTime = activity.EndTime;
            if (activity.Contacts != null)
            {
                foreach (CoreAct.Activities.ActivityContact contact in activity.Contacts)
                {
                    ga.ContactLink.Add(new EntityLink()
                    {
                        Id = contact.ContactID,
                        DisplayName = contact.ToString()
                    });
                }
            }
            return ga;
        }

        /// <summary>
        /// Reads the "Version" meta value through the REST layer of awaiFramework, whatever
        /// ActConnectionType is.
        /// </summary>
        public string GetApiVersion()
        {
            return awaiFramework.RestDAL.GetMetaValue("Version");
        }

        /// <summary>
        /// Replaces who may see a contact. On Sdk, the contact's accessors are set to the ones
        /// BuildAccessors matched and then saved with Update. On Api, an empty list makes the
        /// contact Private. Any other list makes it Shared with the users and teams that were
        /// found.
        /// </summary>
        public void SetContactLimitedAccess(Guid contactId, List<LimitedAccessItem> limitedAccessItems)
        {
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                // Takes the first contact returned for the single ID.
                CoreAct.Contacts.Contact ownedContact = ActFwk.Contacts.GetContactsByID(new SortCriteria[0], new Guid[] { contactId })[0];
                List<CoreAct.MutableEntities.Accessor> accessors = BuildAccessors(limitedAccessItems);
                ActFwk.Contacts.SetAccessors(ownedContact, accessors.ToArray());
                ownedContact.Update();
            }
            else if (ActConnectionType == ActConnectionType.Api)
            {
                // No items means no one else may see the record, so the access level is Private.
                if (limitedAccessItems.Count == 0)
                {
                    awaiFramework.UpdateAccessorsForContact(contactId, new ActApi.Classes.Accessors.AccessLevel()
                    {
                        Type = "Private"
                    });
                }
                else
                {
                    List<ActApi.Classes.Accessors.Accessor> accessors = new List<ActApi.Classes.Accessors.Accessor>();
                    // Items that match no user or team, or that are of another type, are dropped
                    // without notice. GetUsers or GetTeams is called again for each item.
                    limitedAccessItems.ForEach(item => {
                        if (item.LimitedAccessItemType == LimitedAccessItemType.User)
                        {
                            // A user matches on Username or on ID, and the first match in the list
                            // wins.
                            User accessorUser = awaiFramework.GetUsers().FirstOrDefault(user => user.Username == item.Name || user.ID == item.Id);
                            if (accessorUser != null)
                            {
                                accessors.Add(new ActApi.Classes.Accessors.Accessor()
                                {
                                    Id = accessorUser.ID,
                                    Type = "User"
                                });
                            }
                        }
                        else if (item.LimitedAccessItemType == LimitedAccessItemType.Team)
                        {
                            ActApi.Classes.Team accessorTeam = awaiFramework.GetTeams().FirstOrDefault(team => team.Description == item.Name || team.Id == item.Id);
                            if (accessorTeam != null)
                            {
                                accessors.Add(new ActApi.Classes.Accessors.Accessor()
                                {
                                    Id = accessorTeam.Id,
                                    Type = "Team"
                                });
                            }
                        }
                    });
                    // Shared is sent even when no item matched, in which case the accessor list is
                    // empty.
                    awaiFramework.UpdateAccessorsForContact(contactId, new ActApi.Classes.Accessors.AccessLevel()
                    {
                        Type = "Shared",
                        Accessors = accessors
                    });
                }
            }
        }

        /// <summary>
        /// Turns items into Sdk accessors, keeping their input order. A user is matched by logon or
        /// ID and a team by description or ID. The accessor whose ProviderGuid equals that ID is
        /// then taken from ActFwk.Contacts.GetAccessors, and this is the source for opportunities
        /// too. An item with no user, team or accessor found is skipped.
        /// </summary>
        List<CoreAct.MutableEntities.Accessor> BuildAccessors(List<LimitedAccessItem> limitedAccessItems)
        {
            List<CoreAct.MutableEntities.Accessor> accessors = new List<CoreAct.MutableEntities.Accessor>();
            foreach (LimitedAccessItem li in limitedAccessItems)
            {
                if (li.LimitedAccessItemType == LimitedAccessItemType.User)
                {
                    CoreAct.Users.User matchedUser = ActFwk.Users.Users.FirstOrDefault(user => user.UserLogOn == li.Name || user.ID == li.Id);
                    if (matchedUser != null)
                    {
                        CoreAct.MutableEntities.Accessor accessorFromUser = ActFwk.Contacts.GetAccessors().FirstOrDefault(ac => ac.ProviderGuid == matchedUser.ID);
                        if (accessorFromUser != null)
                        {
                            accessors.Add(accessorFromUser);
                        }
                    }
                }
                else if (li.LimitedAccessItemType == LimitedAccessItemType.Team)
                {
                    CoreAct.Teams.Team matchedTeam = ActFwk.Teams.Teams.FirstOrDefault(team => team.Description == li.Name || team.ID == li.Id);
                    if (matchedTeam != null)
                    {
                        CoreAct.MutableEntities.Accessor accessorFromTeam = ActFwk.Contacts.GetAccessors().FirstOrDefault(ac => ac.ProviderGuid == matchedTeam.ID);
                        if (accessorFromTeam != null)
                        {
                            accessors.Add(accessorFromTeam);
                        }
                    }
                }
            }
            return accessors;
        }

        /// <summary>
        /// Works the same way as SetContactLimitedAccess, but on an opportunity. The parameter
        /// named contactId holds the opportunity's ID and is passed to GetOpportunitiesByID and
        /// UpdateAccessorsForOpportunity.
        /// </summary>
        public void SetOpportunityLimitedAccess(Guid contactId, List<LimitedAccessItem> limitedAccessItems)
        {
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                CoreAct.Opportunities.Opportunity ownedOpp = ActFwk.Opportunities.GetOpportunitiesByID(new SortCriteria[0], new Guid[] { contactId })[0];
                List<CoreAct.MutableEntities.Accessor> accessors = BuildAccessors(limitedAccessItems);
                ActFwk.Opportunities.SetAccessors(ownedOpp, accessors.ToArray());
                ownedOpp.Update();
            }
            else if (ActConnectionType == ActConnectionType.Api)
            {
                if (limitedAccessItems.Count == 0)
                {
                    awaiFramework.UpdateAccessorsForOpportunity(contactId, new ActApi.Classes.Accessors.AccessLevel()
                    {
                        Type = "Private"
                    });
                }
                else
                {
                    List<ActApi.Classes.Accessors.Accessor> accessors = new List<ActApi.Classes.Accessors.Accessor>();
                    limitedAccessItems.ForEach(item => {
                        if (item.LimitedAccessItemType == LimitedAccessItemType.User)
                        {
                            User accessorUser = awaiFramework.GetUsers().FirstOrDefault(user => user.Username == item.Name || user.ID == item.Id);
                            if (accessorUser != null)
                            {
                                accessors.Add(new ActApi.Classes.Accessors.Accessor()
                                {
                                    Id = accessorUser.ID,
                                    Type = "User"
                                });
                            }
                        }
                        else if (item.LimitedAccessItemType == LimitedAccessItemType.Team)
                        {
                            ActApi.Classes.Team accessorTeam = awaiFramework.GetTeams().FirstOrDefault(team => team.Description == item.Name || team.Id == item.Id);
                            if (accessorTeam != null)
                            {
                                accessors.Add(new ActApi.Classes.Accessors.Accessor()
                                {
                                    Id = accessorTeam.Id,
                                    Type = "Team"
                                });
                            }
                        }
                    });
                    awaiFramework.UpdateAccessorsForOpportunity(contactId, new ActApi.Classes.Accessors.AccessLevel()
                    {
                        Type = "Shared",
                        Accessors = accessors
                    });
                }
            }
        }

        /// <summary>
        /// Returns the IDs of opportunities changed within the last DatabaseReportXDays days. The
        /// Sdk path filters tblOpportunity with the DaysBeforeToday operator on the display name of
        /// LastModified. The Api path asks for LastModified greater than now minus the days; with
        /// 30 days, that is later than the same moment 30 days ago.
        /// </summary>
        public List<Guid> GetOppsIdsForDbReport(NoticeOptions cfg)
        {
            List<Guid> results = new List<Guid>();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                List<CriteriaObject> li = new List<CriteriaObject>();
                CoreAct.MutableEntities.MutableEntityFieldDescriptor field = ActFwk.Opportunities.GetMutableEntityFieldDescriptor("LastModified", true);
                var descriptors = ActFwk.Opportunities.GetMutableEntityFieldDescriptors();
                li.Add(new CriteriaObject()
                {
                    FieldName = field.DisplayName,
                    OperatorObject = new QueryOperator(QueryOperatorEnum.DaysBeforeToday),
                    RecordType = RecordType.Opportunity,
                    Value = ((int)cfg.DatabaseReportXDays).ToString()
                });
                // No extra columns are requested, and each row's ID is read from the opp_key
                // column as a Guid.
                results = sdkLookupEngine.LookupRecordsWithFilter("tblOpportunity", li, new List<CustomizeColumnsObject>()).Tables[0].Select().AsEnumerable().Select(s => s.Field<Guid>("opp_key")).ToList();
            }
            else if (ActConnectionType == ActConnectionType.Api)
            {
                List<FilterCriteria> criteria = new List<FilterCriteria>()
                {
                    new FilterCriteria()
                    {
                        FieldName = "LastModified",
                        Operator = Operator.Greater,
                        Value = DateTimeOffsetToODataString(DateTime.Now.AddDays((int)cfg.DatabaseReportXDays * -1))
                    }
                };
                // Restricts the returned fields to Id for this one query and clears the selection
                // afterwards, so later opportunity queries are not limited to Id. If
                // GetOpportunities throws, the clearing line does not run and the selection stays
                // set.
                awaiFramework.OpportunityFieldsToSelect = new List<FieldSelection>()
                {
                    new FieldSelection("Id")
                };
                List<ActApi.Classes.Opportunity> opps = awaiFramework.GetOpportunities(criteria);
                awaiFramework.OpportunityFieldsToSelect = null;
                // When GetOpportunities returns null, the result is null and not an empty list.
                results = opps?.Select(opp => opp.Id).ToList();
            }
            return results;
        }

        /// <summary>
        /// Lists active users whose last logon is not later than DatabaseReportXDays days ago, with
        /// ID, logon name and last logon time. With 30 days, a user last seen 45 days ago is listed
        /// and one seen 10 days ago is not.
        /// </summary>
        public List<GenericUserTeam> GetUserLoginsForDbReport(NoticeOptions cfg)
        {
            List<GenericUserTeam> results = new List<GenericUserTeam>();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                foreach(CoreAct.Users.User u in ActFwk.Users.ActiveUsers)
                {
                    // The negated greater-than means a logon exactly at the cutoff still counts as
                    // old. The cutoff is worked out again from DateTime.Now for each user.
                    if(!(u.LastLogOnDate > ((DateTime.Now).AddDays(((double)cfg.DatabaseReportXDays) * -1))))
                    {
                        GenericUserTeam gu = new GenericUserTeam()
                        {
                            Id = u.ID,
                            Name = u.UserLogOn,
                            LastLoginTime = u.LastLogOnDate
                        };
                        results.Add(gu);
                    }
                }
            }
            else if (ActConnectionType == ActConnectionType.Api)
            {
                var users = awaiFramework.GetUsers();
                foreach (ActApi.Classes.User user in users)
                {
                    // In API mode, only users whose status reads "active", ignoring case, go on
                    // to the date check, as the SDK lists only the active users.
                    if(user.Status.ToLower() != "active")
                    {
                        continue;
                    }
                    // The Api logon is a DateTimeOffset, which is turned into local time before it
                    // is compared and stored, so it matches the local DateTime.Now cutoff.
                    if(user.LastLogOnDate.LocalDateTime > ((DateTime.Now).AddDays(((double)cfg.DatabaseReportXDays) * -1)))
                    {
                        continue;
                    }
                    GenericUserTeam gu = new GenericUserTeam()
                    {
                        Id = user.ID,
                        Name = user.Username,
                        LastLoginTime = user.LastLogOnDate.LocalDateTime
                    };
                    results.Add(gu);
                }
            }
            return results;
        }
    }
}
