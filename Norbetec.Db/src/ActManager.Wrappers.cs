using Act.Framework;
using Act.Framework.Activities;
using Act.Framework.CalendarDelegates;
using Act.Framework.Contacts;
using Act.Framework.CustomEntities;
using Act.Framework.Histories;
using Act.Framework.MutableEntities;
using Act.Framework.Opportunities;
using Act.Framework.Users;
using Act.Shared.Collections;
using AWAI.Framework;
using AWAI.Framework.Classes;
using AWAI.Framework.Enums;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Db.Helpers;
using System;
using System.Collections.Generic;

namespace Norbetec.Db
{
    /// <summary>
    /// The thin wrappers the ActManager files call: each casts its object arguments and reads or
    /// sets one member, so a wrong argument type fails at run time.
    /// </summary>
    public sealed partial class ActManager
    {
        // Logging
        internal static object GetLogger() { return KQC.Logging.Logger.Instance; }
        internal static void WriteLog(object log, object message, KQC.Logging.LogLevel level) { ((KQC.Logging.Logger)log).Log((string)message, level); }
        internal static void WriteLog(object log, object message, EVLEVAN.Logging.LogLevel level) { ((KQC.Logging.Logger)log).Log((string)message, (KQC.Logging.LogLevel)level); }
        internal static object ConcatStrings(object first, object second) { return string.Concat(first, second); }
        internal static object GetExceptionMessage(Exception ex) { return ex.Message; }
        internal static object FormatText(object format, object arg) { return string.Format((string)format, arg); }

        // SDK framework and managers
        internal static object GetContacts(object framework) { return ((ActFramework)framework).Contacts; }
        internal static object GetCompanies(object framework) { return ((ActFramework)framework).Companies; }
        internal static object GetGroups(object framework) { return ((ActFramework)framework).Groups; }
        internal static object GetOpportunities(object framework) { return ((ActFramework)framework).Opportunities; }
        internal static object GetActivities(object framework) { return ((ActFramework)framework).Activities; }
        internal static object GetUsers(object framework) { return ((ActFramework)framework).Users; }
        internal static object GetCalendarDelegates(object framework) { return ((ActFramework)framework).CalendarDelegates; }
        internal static object GetHistories(object framework) { return ((ActFramework)framework).Histories; }
        internal static object GetMutableFieldDescriptors(object manager) { return ((MutableEntityManager)manager).GetMutableEntityFieldDescriptors(); }
        internal static object FindEntityDescriptor(object manager, string name) { return ((CustomEntityManager)manager).GetEntityDescriptor(name); }
        internal static object GetSortedContactsById(object manager, SortCriteria[] sort, Guid[] ids) { return ((ContactManager)manager).GetContactsByID(sort, ids); }
        internal static object GetContactAt(object list, int index) { return ((ContactList)list)[index]; }
        internal static object GetSortedOpportunities(object manager, SortCriteria[] sort) { return ((OpportunityManager)manager).GetOpportunities(sort); }
        internal static object GetSortedOpportunitiesById(object manager, SortCriteria[] sort, Guid[] ids) { return ((OpportunityManager)manager).GetOpportunitiesByID(sort, ids); }
        internal static object GetOpportunityAt(object list, int index) { return ((OpportunityList)list)[index]; }
        internal static object GetUserContact(object user) { return ((Act.Framework.Users.User)user).Contact; }
        internal static object GetManagedUsers(object manager) { return ((UserManager)manager).GetManagedUsers(); }
        internal static object GetGrantorByAccessorId(object delegates, Guid userId) { return ((CalendarDelegateManager)delegates).GetGrantorByAccessorId(userId); }
        internal static object GetFilteredHistories(object manager, HistorySortCriteria[] sort, IFilterCriteria[] filters) { return ((HistoryManager)manager).GetHistories(sort, filters); }
        internal static int GetHistoryCount(object list) { return ((HistoryList)list).Count; }
        internal static object GetHistoryAt(object list, int index) { return ((HistoryList)list)[index]; }

        // SDK activity template
        internal static object CreateNewActivity(object manager) { return ((ActivityManager)manager).CreateActivity(); }
        internal static object FindActivityType(object manager, object name) { return ((ActivityManager)manager).GetActivityType((string)name); }
        internal static object FindActivityPriority(object manager, object name) { return ((ActivityManager)manager).GetActivityPriority((string)name); }
        internal static void SetActivityOrganizer(object template, object grantor) { ((ActivityTemplate)template).Organizer = (CalendarDelegateGrantor)grantor; }
        internal static void SetActivityStartTime(object template, DateTime time) { ((ActivityTemplate)template).StartTime = time; }
        internal static void SetActivityEndTime(object template, DateTime time) { ((ActivityTemplate)template).EndTime = time; }
        internal static void SetActivityIsTimeless(object template, bool timeless) { ((ActivityTemplate)template).IsTimeless = timeless; }
        internal static void SetActivityRegarding(object template, object regarding) { ((ActivityTemplate)template).Regarding = (string)regarding; }
        internal static object GetActivityContacts(object template) { return ((ActivityTemplate)template).ActivityContacts; }
        internal static void AddActivityContact(object contacts, object contact) { ((List<Act.Framework.Contacts.Contact>)contacts).Add((Act.Framework.Contacts.Contact)contact); }
        internal static void SetTemplateIsAlarmed(object template, bool alarmed) { ((ActivityTemplate)template).IsAlarmed = alarmed; }
        internal static void SetTemplateLeadMinutes(object template, int minutes) { ((ActivityTemplate)template).LeadMinutes = minutes; }
        internal static void SetActivityType(object template, object type) { ((ActivityTemplate)template).ActivityType = (ActivityType)type; }
        internal static void SetActivityPriority(object template, object priority) { ((ActivityTemplate)template).ActivityPriority = (ActivityPriority)priority; }
        internal static void SetTemplateOpportunities(object template, OpportunityList opportunities) { ((ActivityTemplate)template).Opportunities = opportunities; }
        internal static void UpdateActivity(object template) { ((ActivityTemplate)template).Update(); }

        // Notice activity settings
        internal static object GetDaySetting(object setting) { return ((ActivitySetting)setting).DaySetting; }
        internal static BeforeOrAfter GetBeforeOrAfter(object day) { return ((DayObject)day).BeforeOrAfter; }
        internal static int GetDay(object day) { return ((DayObject)day).Day; }
        internal static bool GetContactInactive(object setting) { return ((ActivitySetting)setting).ContactInactive; }
        internal static int GetStartDays(object setting) { return ((ActivitySetting)setting).DueDaysInSchedulerCalendar; }
        internal static int GetEndDays(object setting) { return ((ActivitySetting)setting).EndInDays; }
        internal static DateTime GetStartTime(object setting) { return ((ActivitySetting)setting).Time; }
        internal static DateTime GetEndTime(object setting) { return ((ActivitySetting)setting).TimeEndTime; }
        internal static object GetScheduleWith(object setting) { return ((ActivitySetting)setting).ScheduleWith; }
        internal static bool GetIsTimeless(object setting) { return ((ActivitySetting)setting).IsTimeless; }
        internal static object GetRegarding(object setting) { return ((ActivitySetting)setting).Regarding; }
        internal static bool IsAlarmEnabled(object setting) { return ((ActivitySetting)setting).IsAlarmEnabled; }
        internal static int GetAlarm(object setting) { return ((ActivitySetting)setting).Alarm; }
        internal static object GetActivityCategory(object setting) { return ((ActivitySetting)setting).ActivityCategory; }
        internal static object GetPriority(object setting) { return ((ActivitySetting)setting).Priority; }

        // Dates and text
        internal static TimeSpan ConvertDaysToTimeSpan(double days) { return TimeSpan.FromDays(days); }
        internal static DateTime SubtractTimeSpan(DateTime time, TimeSpan span) { return time.Subtract(span); }
        internal static DateTime AddTimeSpan(DateTime time, TimeSpan span) { return time.Add(span); }
        internal static bool AreStringsEqual(object value, object other) { return string.Equals((string)value, (string)other); }
        internal static bool AreGuidsEqual(Guid value, Guid other) { return value == other; }
        internal static object ToLowerText(object value) { return ((string)value).ToLower(); }

        // Field updates
        internal static object GetFieldName(object update) { return ((FieldUpdateObject)update).FieldName; }
        internal static object GetRecordType(object update) { return ((FieldUpdateObject)update).RecordType; }
        internal static object GetFieldUpdateValue(object update) { return ((FieldUpdateObject)update).Value; }
        internal static object GetContactTableName() { return TableName.CONTACT; }
        internal static object GetOpportunityTableName() { return TableName.OPPORTUNITY; }
        internal static object GetNoticeTableName(object notice) { return ((NoticeOptions)notice).TableName; }
        internal static GenericFieldType GetGenericFieldType(object field) { return ((GenericField)field).FieldType; }
        internal static Guid GetGenericEntityId(object entity) { return ((GenericEntity)entity).Id; }
        internal static object GetTableDisplayName(object table) { return ((GenericCustomTable)table).DisplayName; }

        // Web-API client
        internal static object GetAwaiContactById(object framework, Guid id) { return ((AWAIFramework)framework).GetContactByID(id); }
        internal static object GetAwaiOpportunityById(object framework, Guid id) { return ((AWAIFramework)framework).GetOpportunityByID(id); }
        internal static object GetAwaiCustomEntityById(object framework, object table, Guid id) { return ((AWAIFramework)framework).GetCustomEntityByID((string)table, id); }
        internal static void UpdateAwaiContact(object framework, Guid id, AWAI.Framework.Classes.Contact contact) { ((AWAIFramework)framework).UpdateContact(id, contact); }
        internal static void UpdateAwaiOpportunity(object framework, Guid id, AWAI.Framework.Classes.Opportunity opportunity) { ((AWAIFramework)framework).UpdateOpportunity(id, opportunity); }
        internal static void UpdateAwaiCustomEntity(object framework, object table, Guid id, object entity) { ((AWAIFramework)framework).UpdateCustomEntity((string)table, id, entity); }
        internal static void SetRecordsPerPage(object framework, int count) { ((AWAIFramework)framework).RecordsPerPage = count; }
        internal static Guid GetEntityId(object entity) { return ((EntityBase)entity).ID; }
        internal static HistoryFormat GetTextHistoryFormat() { return HistoryFormat.Text; }
        internal static object GetCustomTableName(object table) { return ((AWAI.Framework.Classes.CustomEntities.CustomTable)table).Name; }
        internal static object GetCustomTableDisplayName(object table) { return ((AWAI.Framework.Classes.CustomEntities.CustomTable)table).DisplayName; }
    }
}
