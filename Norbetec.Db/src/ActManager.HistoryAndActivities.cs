/*
 * Reads single opportunities and custom records, writes notice histories on contacts, finds
 * activities whose trigger time falls in the current minute, resolves who a notice on an activity
 * goes to, and pages one field of a native entity into a DataTable. Almost every public method
 * branches on ActConnectionType: Sdk goes through ActFwk, Api goes through the awaiFramework
 * client, and any other value yields an empty result. GetActivityNoticeIds supplies activity ids,
 * and each id can then be passed to GetActivityContactIds to get the recipients for that notice.
 * GetNativeEntityDataSetApi uses only the API client and sets its shared page size.
 */
using Act.Framework;
using Act.Framework.Activities;
using Act.Framework.SupplementalFiles;
using Act.Shared.Collections;
using AWAI.Framework.Classes;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Db.Helpers;
using Norbetec.Localization;
using KQC.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Norbetec.Db
{
    public sealed partial class ActManager
    {
        /// <summary>
        /// Returns the first converted match, or the default value of GenericEntity when the id
        /// finds nothing. A fresh empty GenericEntity comes back only when the connection type is
        /// neither Sdk nor Api. pDisplayNames is used only by the SDK branch; the API branch passes
        /// null.
        /// </summary>
        public GenericEntity GetOpportunityById(Guid pId, List<string> pDisplayNames = null)
        {
            var oEntity = new GenericEntity();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                // The empty SortCriteria array asks for no ordering, since a single id is looked
                // up.
                var oList = ActFwk.Opportunities.GetOpportunitiesByID(new SortCriteria[] { }, pId);
                return ConvertEntityList(oList, RecordType.Opportunity, TableName.OPPORTUNITY, pDisplayNames).FirstOrDefault();
            }
            if (ActConnectionType == ActConnectionType.Api)
            {
                var tempArray = new List<Guid> { pId };
                return LoadGenericEntities(tempArray, RecordType.Opportunity, TableName.OPPORTUNITY, null).FirstOrDefault();
            }
            return oEntity;
        }

        /// <summary>
        /// pTableName serves two roles: under Sdk it names the custom entity descriptor, and under
        /// Api it is the table name passed with RecordType.CustomTable. The result rules match
        /// GetOpportunityById.
        /// </summary>
        public GenericEntity GetCustomEntityById(string pTableName, Guid pId, List<string> pDisplayNames = null)
        {
            var oEntity = new GenericEntity();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                var oCusEntDesc = ActFwk.CustomEntities.GetCustomEntityDescriptor(pTableName);
                // The sub-entity manager built for this descriptor is what offers the lookup by
                // id.
                var oSubEntMgr = ActFwk.CustomEntities.GetSubEntityManager<Act.Framework.CustomEntities.CustomSubEntity>(oCusEntDesc);
                var oCusEntList = oSubEntMgr.GetCustomEntitiesByID(new SortCriteria[] { }, pId);
                return GetGenericEntities(oCusEntList, pTableName, pDisplayNames).FirstOrDefault();
            }
            if (ActConnectionType == ActConnectionType.Api)
            {
                var tempArray = new List<Guid> { pId };
                return LoadGenericEntities(tempArray, RecordType.CustomTable, pTableName, null).FirstOrDefault();
            }
            return oEntity;
        }

        /// <summary>
        /// pEntity.Id must be a contact id, because both branches attach the history to a contact.
        /// The regarding text is two string resources placed around the notice name, and the
        /// details are a fixed string. Every exception is logged and swallowed, so the caller gets
        /// no signal that this failed.
        /// </summary>
        public void CreateHistory(GenericEntity pEntity, NoticeOptions pNotice, bool pAttachFile, string pFileName)
        {
            try
            {
                if (ActConnectionType == ActConnectionType.Sdk)
                {
                    // The history type is matched on its description without regard to case. First
                    // throws when nothing matches, and the catch below then logs the error.
                    var oHistType = ActFwk.Histories.GetHistoryTypes().First(x => x.Description.ToLower() == pNotice.HistoryType.ToLower());
                    // Indexing with [0] throws when no contact has this id, and that error is also
                    // logged by the catch.
                    var oCon = ActFwk.Contacts.GetContactsByID(new SortCriteria[] { }, new Guid[] { pEntity.Id })[0];
                    var oRegarding = GetStringResource(3228) + pNotice.Name + GetStringResource(3236);
                    var oHistEmail = ActFwk.Histories.CreateHistory(oCon, Guid.Empty, oHistType, false, DateTime.Now, DateTime.Now, oRegarding, Strings.AUTOR_SEND_EMAIL_NOTICATION_COMPLETE);
                    // The history is saved before any attachment is set, and the attachment branch
                    // saves it a second time. A failure while attaching therefore leaves a history
                    // with no attachment.
                    oHistEmail.Update();
                    if (pAttachFile)
                    {
                        // The attachment is the file the sender names.
                        var oFilePath = pFileName;
                        oHistEmail.Attachment = ActFwk.SupplementalFileManager.CreateAttachment(AttachmentMate.FileFromLocalFilesystem, oFilePath, (string)GetStringResource(3330), false);
                        oHistEmail.Update();
                    }
                }
                else if (ActConnectionType == ActConnectionType.Api)
                {
                    // Unlike the SDK branch, this compares descriptions exactly, so case matters.
                    // When nothing matches, oHistType is null, reading its ID throws, and the
                    // catch logs the error.
                    var oHistType = awaiFramework.GetHistoryTypes().FirstOrDefault(x => x.Description == pNotice.HistoryType);
                    var oHist = new History() { Contacts = new List<ContactLink>() { new ContactLink() { ID = pEntity.Id } }, HistoryTypeID = oHistType.ID };
                    oHist.StartTime = DateTimeOffset.Now;
                    oHist.EndTime = DateTimeOffset.Now;
                    oHist.Regarding = GetStringResource(3228) + pNotice.Name + GetStringResource(3236);
                    oHist.Details = Strings.AUTOR_SEND_EMAIL_NOTICATION_COMPLETE;
                    // The saved history's ID is required to upload the attachment.
                    // GetTextHistoryFormat supplies the save format.
                    var oSavedHist = awaiFramework.Save(oHist, GetTextHistoryFormat());
                    if (pAttachFile)
                    {
                        var oFilePath = pFileName;
                        // The whole file is read into memory and sent as bytes. A missing file
                        // throws after the history is already saved.
                        awaiFramework.CreateAttachmentForHistory(oSavedHist.ID, File.ReadAllBytes(oFilePath), (string)GetStringResource(3330));
                    }
                }
            }
            catch (Exception oEx)
            {
                Logger.Instance.Log(GetStringResource(3368) + oEx.ToString(), LogLevel.ERROR);
            }
        }

        #region Activities
        /// <summary>
        /// Returns the ids of activities whose trigger lands in the current local minute. Using a
        /// set means an activity reached more than once, for example through a user selected twice,
        /// appears only once.
        /// </summary>
        public HashSet<Guid> GetActivityNoticeIds(NoticeOptions pNotice)
        {
            var oActIdsSet = new HashSet<Guid>();
            if (ActConnectionType == ActConnectionType.Sdk)
            { oActIdsSet = GetSdkActivityNoticeIds(pNotice); }
            else if (ActConnectionType == ActConnectionType.Api)
            { oActIdsSet = GetAwaiActivityNoticeIds(pNotice); }
            return oActIdsSet;
        }

        /// <summary>
        /// Users are chosen in one of two ways: AllUsers takes every API user, and otherwise a user
        /// is kept when its display name equals a selected name without regard to case. A name
        /// listed twice adds that user twice, so that user's activities are scanned twice.
        /// </summary>
        private HashSet<Guid> GetAwaiActivityNoticeIds(NoticeOptions pNotice)
        {
            var oUsers = new List<User>();
            var oActIdsSet = new HashSet<Guid>();
            if (pNotice.ActivityUsersToInclude == ActivityUsersToInclude.AllUsers) { oUsers = awaiFramework.GetUsers(); }
            else
            {
                var oAllUsers = awaiFramework.GetUsers();
                foreach (var u in oAllUsers)
                {
                    foreach (var i in pNotice.ActivitySelectedUsers)
                    {
                        if (i.ToLower() == u.DisplayName.ToLower())
                        {
                            oUsers.Add(u);
                        }
                    }
                }
            }

            foreach (var oUser in oUsers)
            {
                // Fetches the first uncleared instance of each activity scheduled for the user,
                // going back to 1 January 1970.
                var oTaskList = awaiFramework.GetActivitiesScheduledForUserFirstUncleared(oUser.ID, new DateTime(1970, 1, 1));
                if (pNotice.ActivityTypesToInclude != ActivityTypesToInclude.AllActivityTypes)
                {
                    // When only some types are wanted, activities are kept by
                    // ActivityTypeDescription being in SelectedActivityTypes.
                    oTaskList = oTaskList.Where(x => pNotice.SelectedActivityTypes.Contains(x.ActivityTypeDescription)).ToList();
                }
                if (oTaskList != null && oTaskList.Count > 0)
                {
                    foreach (var oTask in oTaskList)
                    {
                        // The trigger is converted to minutes. For example, 3 hours gives 180 and
                        // 2 days gives 2880. Any other time type leaves 0. Only the SpecificTime
                        // branch reads this value.
                        double oTriggerMinutes = 0;
                        var oTriggerTime = pNotice.ActivityTriggerTime;
                        if (pNotice.ActivityTriggerTimeType == ActivityTriggerTimeType.Minutes)
                        { oTriggerMinutes = oTriggerTime; }
                        else if (pNotice.ActivityTriggerTimeType == ActivityTriggerTimeType.Hours)
                        { oTriggerMinutes = oTriggerTime * 60; }
                        else if (pNotice.ActivityTriggerTimeType == ActivityTriggerTimeType.Days)
                        { oTriggerMinutes = oTriggerTime * 60 * 24; }

                        // An alarm fires at the start time minus the lead minutes. For example, a
                        // start of 09:30 with a 15-minute lead gives 09:15. Activities without an
                        // alarm are skipped.
                        if (pNotice.ActivityTriggerType == ActivityTriggerType.ActivityAlarm)
                        {
                            if (oTask.IsAlarmed)
                            {
                                // StartTime is converted to local time so that it can be compared
                                // with DateTime.Now.
                                var oCompareDate = oTask.StartTime.LocalDateTime - TimeSpan.FromMinutes(oTask.LeadMinutes);
                                // Date, hour and minute must all equal the current values, with
                                // seconds ignored. An activity therefore matches only while the
                                // clock reads that one minute, and a run at any other minute does
                                // not pick it up.
                                if (DateTime.Now.Date == oCompareDate.Date)
                                {
                                    if (oCompareDate.Hour == DateTime.Now.Hour)
                                    {
                                        if (oCompareDate.Minute == DateTime.Now.Minute)
                                        { oActIdsSet.Add(oTask.ID); }
                                    }
                                }
                            }                            
                        }
                        else if (pNotice.ActivityTriggerType == ActivityTriggerType.SpecificTime)
                        {
                            // AfterStartTime adds the configured offset to the start time, so the
                            // compare time lies after the start by that many minutes.
                            // Example: start 10:00, trigger 2 hours gives 120 minutes and a
                            // compare time of 12:00.
                            var oCompareDate = oTask.StartTime.LocalDateTime + TimeSpan.FromMinutes(oTriggerMinutes);
                            if (DateTime.Now.Date == oCompareDate.Date)
                            {
                                if (oCompareDate.Hour == DateTime.Now.Hour)
                                {
                                    if (oCompareDate.Minute == DateTime.Now.Minute)
                                    { oActIdsSet.Add(oTask.ID); }
                                }
                            }
                        }
                    }
                }
                oTaskList = null;
            }
            return oActIdsSet;
        }

        /// <summary>
        /// Same selection as the API variant, except that a selected name is compared with the
        /// string form of the user's Contact, and activities come from SDK filter queries.
        /// </summary>
        private HashSet<Guid> GetSdkActivityNoticeIds(NoticeOptions pNotice)
        {
            var oUsers = new List<Act.Framework.Users.User>();
            var oActIdsSet = new HashSet<Guid>();

            if (pNotice.ActivityUsersToInclude == ActivityUsersToInclude.AllUsers) { oUsers = ActFwk.Users.Users.ToList(); }
            else
            {
                var oAllUsers = ActFwk.Users.Users;
                foreach (var u in oAllUsers)
                {
                    foreach (var i in pNotice.ActivitySelectedUsers)
                    {
                        if (i.ToLower() == u.Contact.ToString().ToLower())
                        {
                            oUsers.Add(u);
                        }
                    }
                }
            }
            foreach (var oUser in oUsers)
            {
                var oFieldScheduledFor = new ActivityFieldDescriptor(ActivityField.ScheduledFor);
                var oFieldActivityType = new ActivityFieldDescriptor(ActivityField.ActivityType);

                // Limits the task list to activities scheduled for this user. This criterion is
                // used alone or combined with the type filter below.
                var oActCriteria = new ActivityComparisonFilterCriteria(oFieldScheduledFor, ComparisonFilterCriteria.Operation.EqualTo, oUser.ID);
                var oTaskList = (ActivityList)null;
                if (pNotice.ActivityTypesToInclude == ActivityTypesToInclude.AllActivityTypes)
                {
                    // With all types included, the query spans the full small-date-time range and
                    // returns only first instances that are not cleared.
                    oTaskList = ActFwk.Activities.GetTaskListItems(null, new IActivityFilterCriteria[] { oActCriteria }, ActFwk.Activities.MIN_SMALL_DATE_TIME, ActFwk.Activities.MAX_SMALL_DATE_TIME, FirstInstanceRestriction.NotCleared, false);
                }
                else
                {
                    var oActCriteriaList = new List<IActivityFilterCriteria>();
                    foreach (var oType in pNotice.SelectedActivityTypes)
                    {
                        // Each selected type name is resolved to its id, and names that resolve to
                        // nothing are skipped.
                        var oActType = ActFwk.Activities.GetActivityType(oType);
                        if (oActType != null)
                        {
                            var oActTypeCriteria = new ActivityComparisonFilterCriteria(oFieldActivityType, ComparisonFilterCriteria.Operation.EqualTo, oActType.ActivityTypeId);
                            oActCriteriaList.Add(oActTypeCriteria);
                        }
                    }
                    // When no selected type resolves, oTaskList stays null and this user adds
                    // nothing.
                    if (oActCriteriaList.Count > 0)
                    {
                        var oActClause = new ActivityFilterClause(oActCriteriaList.ToArray(), FilterClause.LogicalConnector.Or);
                        var oClauseList = new List<ActivityFilterClause>();
                        // Builds the filter (type1 OR type2 OR ...) AND scheduled-for-this-user,
                        // and only this combined clause is sent to the query.
                        var oFullClause = new ActivityFilterClause(new IActivityFilterCriteria[] { oActClause, oActCriteria }, FilterClause.LogicalConnector.And);
                        oClauseList.Add(oFullClause);
                        oTaskList = ActFwk.Activities.GetTaskListItems(null, new IActivityFilterCriteria[] { oFullClause }, ActFwk.Activities.MIN_SMALL_DATE_TIME, ActFwk.Activities.MAX_SMALL_DATE_TIME, FirstInstanceRestriction.NotCleared, false);
                    }
                }

                if (oTaskList != null && oTaskList.Count > 0)
                {
                    foreach (var oTask in oTaskList)
                    {
                        double oTriggerMinutes = 0;
                        var oTriggerTime = pNotice.ActivityTriggerTime;
                        if (pNotice.ActivityTriggerTimeType == ActivityTriggerTimeType.Minutes)
                        { oTriggerMinutes = oTriggerTime; }
                        else if (pNotice.ActivityTriggerTimeType == ActivityTriggerTimeType.Hours)
                        { oTriggerMinutes = oTriggerTime * 60; }
                        else if (pNotice.ActivityTriggerTimeType == ActivityTriggerTimeType.Days)
                        { oTriggerMinutes = oTriggerTime * 60 * 24; }

                        if (pNotice.ActivityTriggerType == ActivityTriggerType.ActivityAlarm)
                        {
                            if (oTask.IsAlarmed)
                            {
                                // Here StartTime is used as given, with no conversion, and
                                // compared against DateTime.Now. The matching rules are the same
                                // as the API variant: date, hour and minute must all agree.
                                var oCompareDate = oTask.StartTime - TimeSpan.FromMinutes(oTask.LeadMinutes);
                                if (DateTime.Now.Date == oCompareDate.Date)
                                {
                                    if (oCompareDate.Hour == DateTime.Now.Hour)
                                    {
                                        if (oCompareDate.Minute == DateTime.Now.Minute)
                                        { oActIdsSet.Add(oTask.ActivityId); }
                                    }
                                }
                            }                            
                        }
                        else if (pNotice.ActivityTriggerType == ActivityTriggerType.SpecificTime)
                        {
                            var oCompareDate = oTask.StartTime + TimeSpan.FromMinutes(oTriggerMinutes);
                            if (DateTime.Now.Date == oCompareDate.Date)
                            {
                                if (oCompareDate.Hour == DateTime.Now.Hour)
                                {
                                    if (oCompareDate.Minute == DateTime.Now.Minute)
                                    { oActIdsSet.Add(oTask.ActivityId); }
                                }
                            }
                        }
                    }
                }
                oTaskList = null;
            }
            return oActIdsSet;
        }

        /// <summary>
        /// Returns recipient ids for one activity according to ActivitySendEmailTo. An empty list
        /// comes back when the activity is not found, when the option has another value, or when
        /// the connection type is neither Sdk nor Api.
        /// </summary>
        public List<Guid> GetActivityContactIds(NoticeOptions pNotice, Guid pId)
        {
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                return GetSdkActivityContactIds(pNotice, pId);
            }
            if (ActConnectionType == ActConnectionType.Api)
            {
                return GetAwaiActivityContactIds(pNotice, pId);
            }
            return new List<Guid>();
        }

        private List<Guid> GetAwaiActivityContactIds(NoticeOptions pNotice, Guid pId)
        {
            // Returns null after logging when the API call throws, which leaves the list empty.
            var oTask = GetAwaiActivityById(pId);
            var oIds = new List<Guid>();
            if (oTask != null)
            {
                if (pNotice.ActivitySendEmailTo == ActivitySendEmailTo.AllAssociatedContacts)
                {
                    foreach (var oContact in oTask.Contacts)
                    {
                        oIds.Add(oContact.ID);
                    }
                }
                else if (pNotice.ActivitySendEmailTo == ActivitySendEmailTo.ScheduledUser)
                {
                    // The API branch adds the scheduled user's own ID, while the SDK branch adds
                    // the ID of the user's contact record.
                    var oUser = awaiFramework.GetUserByID(oTask.ScheduledForID);
                    oIds.Add(oUser.ID);
                }
                else if (pNotice.ActivitySendEmailTo == ActivitySendEmailTo.UserAndContacts)
                {
                    var oUser = awaiFramework.GetUserByID(oTask.ScheduledForID);
                    // The user comes first and the activity's contacts follow. Duplicates are not
                    // removed.
                    oIds.Add(oUser.ID);
                    foreach (var oContact in oTask.Contacts)
                    {
                        oIds.Add(oContact.ID);
                    }
                }
            }
           return oIds;
        }

        /// <summary>
        /// Any exception from the API is logged with the activities error text and turned into
        /// null.
        /// </summary>
        private AWAI.Framework.Classes.Activity GetAwaiActivityById(Guid pActId)
        {
            try
            {
                return awaiFramework.GetActivityByID(pActId);
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Strings.GET_ACTIVITIES_FAILED_ERROR + ex.ToString(), LogLevel.ERROR);
            }
            return null;
        }

        private List<Guid> GetSdkActivityContactIds(NoticeOptions pNotice, Guid pId)
        {
            var oActivity = GetActivityByIdSdk(pId);
            var oIds = new List<Guid>();
            if (oActivity != null)
            {
                if (pNotice.ActivitySendEmailTo == ActivitySendEmailTo.AllAssociatedContacts)
                {
                    foreach (var oContact in oActivity.ActivityContacts)
                    {
                        // Each entry's Key is taken as the contact id.
                        oIds.Add(oContact.Key);
                    }
                }
                else if (pNotice.ActivitySendEmailTo == ActivitySendEmailTo.ScheduledUser)
                {
                    // The scheduled-for user is found among all users so that its contact can be
                    // reached.
                    var oUser = ActFwk.Users.Users.FirstOrDefault(x => x.ID == oActivity.ScheduledFor.ID);
                    oIds.Add(oUser.Contact.ID);
                }
                else if (pNotice.ActivitySendEmailTo == ActivitySendEmailTo.UserAndContacts)
                {
                    var oUser = ActFwk.Users.Users.FirstOrDefault(x => x.ID == oActivity.ScheduledFor.ID);
                    oIds.Add(oUser.Contact.ID);
                    foreach (var oContact in oActivity.ActivityContacts)
                    {
                        oIds.Add(oContact.Key);
                    }
                }
            }
            return oIds;
        }

        /// <summary>
        /// Returns the first instance with this id that is not cleared. A cleared task, an unknown
        /// id and any exception all give null, and exceptions are not logged.
        /// </summary>
        public Act.Framework.Activities.Activity GetActivityByIdSdk(Guid id)
        {
            try
            {
                var oEntityEnum = ActFwk.Activities.GetTasksByID(new SortCriteria[] { }, new Guid[] { id }).GetEnumerator();
                while (oEntityEnum.MoveNext())
                {
                    Act.Framework.Activities.Activity oTask = (Act.Framework.Activities.Activity)oEntityEnum.Current;
                    if (!oTask.IsCleared)
                    {
                        return oTask;
                    }
                }
            }
            catch
            { }
            return null;
        }
        #endregion

        /// <summary>
        /// Reads every matching record in pages, then builds one row per record with its ID and the
        /// value of the field whose display name is pNativeName.
        /// </summary>
        public DataTable GetNativeEntityDataSetApi(string pEntityName, List<CriteriaObject> pCriteria, string pNativeName)
        {
            var oFully = GetAllFields(pEntityName);
            var oOffset = 0;
            // Criteria are translated using the entity's full field list. An empty result selects
            // the unfiltered overloads below.
            var pCriteriaList = GetFilterCriteria(pCriteria, oFully);
            var oData = new List<EntityBase>();
            // Pages hold 50 records, and the offset advances 0, 50, 100 and so on. The setting
            // stays on the shared client after this method returns.
            awaiFramework.RecordsPerPage = 50;
            while (true)
            {
                // The name is upper-cased before it is compared with TableName.CONTACT and
                // TableName.OPPORTUNITY. Any other name is treated as a custom entity and passed
                // unchanged.
                if (pEntityName.ToUpper() == TableName.CONTACT)
                {
                    var oConList = (List<Contact>)null;
                    if (pCriteriaList.Count == 0)
                    { oConList = awaiFramework.GetContacts(oOffset); }
                    else { oConList = awaiFramework.GetContacts(pCriteriaList, oOffset); }
                    // A null or empty page ends the loop. A non-empty page is appended, and the
                    // offset grows by the page size.
                    if (oConList == null || oConList.Count == 0) { break; }
                    else { oData.AddRange(oConList); oOffset += awaiFramework.RecordsPerPage; }
                }
                else if (pEntityName.ToUpper() == TableName.OPPORTUNITY)
                {
                    var oOppList = (List<Opportunity>)null;
                    if (pCriteriaList.Count == 0)
                    { oOppList = awaiFramework.GetOpportunities(oOffset); }
                    else { oOppList = awaiFramework.GetOpportunities(pCriteriaList, oOffset); }
                    if (oOppList == null || oOppList.Count == 0) { break; }
                    else { oData.AddRange(oOppList); oOffset += awaiFramework.RecordsPerPage; }
                }
                else
                {
                    var oCustList = (List<CustomEntity>)null;
                    if (pCriteriaList.Count == 0)
                    { oCustList = awaiFramework.GetCustomEntities(pEntityName, oOffset); }
                    else { oCustList = awaiFramework.GetCustomEntities(pEntityName, pCriteriaList, oOffset); }
                    if (oCustList == null || oCustList.Count == 0) { break; }
                    else { oData.AddRange(oCustList); oOffset += awaiFramework.RecordsPerPage; }
                }
            }

            var output = new DataTable();
            // The output holds the record id and one column named by the field alias, one row per
            // fetched record, in fetch order, as the SDK variant gives them.
            var oField = GetFieldByDisplayName(pEntityName, pNativeName);
            output.Columns.Add("ID", typeof(Guid));
            output.Columns.Add(oField.FieldAlias);
            foreach (var item in oData)
            {
                var row = output.NewRow();
                row[0] = item.ID;
                row[1] = awaiFramework.GetFieldValue(item, oField.Name);
                output.Rows.Add(row);
            }
            return output;
        }

    }
}
