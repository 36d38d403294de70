/*
 * Builds the history and activity lists for a database report that covers the last N days, and
 * holds small static helpers that the rest of ActManager calls with loosely typed object
 * arguments. Each report method branches on ActConnectionType. With the SDK it runs a SQL lookup
 * through sdkLookupEngine to get record IDs, then loads each record through the Act framework.
 * With the API it queries the shared awaiFramework. Both branches map into GenericHistory or
 * GenericActivity, so callers get one shape whatever the connection. The helpers cast their object
 * arguments to concrete types, so passing the wrong type throws InvalidCastException.
 */
using Act.Framework;
using Act.Framework.Activities;
using AWAI.Framework;
using AWAI.Framework.Filtering;
using KQC.Logging;
using Norbetec.Config;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Db.Sdk;
using Norbetec.Localization;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Threading;
using AWAI.Framework.Classes;

namespace Norbetec.Db
{
    public sealed partial class ActManager
    {
        /// <summary>
        /// Filters the framework's histories with one static-text criterion, built by formatting a
        /// string resource with the ID, and an empty sort list. It returns null when the filter
        /// yields no list or an empty list. Otherwise it returns only the first match, so any
        /// further matches are ignored.
        /// </summary>
        private Act.Framework.Histories.History GetHistoryById(Guid historyId)
        {
            Act.Framework.Histories.HistoryList histories = (Act.Framework.Histories.HistoryList)GetFilteredHistories(GetHistories(GetActFramework()), new Act.Framework.Histories.HistorySortCriteria[0], new Act.Framework.IFilterCriteria[1]
            {
                new Act.Framework.StaticTextFilterCriteria((string)FormatText(GetStringResource(3544), historyId))
            });
            if (histories == null)
                return null;
            if (GetHistoryCount(histories) != 0)
                return (Act.Framework.Histories.History)GetHistoryAt(histories, 0);
            return null;
        }

        public List<GenericHistory> GetHistoriesForDbReport(NoticeOptions options)
        {
            List<GenericHistory> reportItems = new List<GenericHistory>();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                // Start of the report window. For example, with DatabaseReportXDays of 7 and a run
                // at noon on the 10th, fromDate is noon on the 3rd. The option is cast to int
                // before being turned into a TimeSpan.
                DateTime fromDate = DateTime.Now - TimeSpan.FromDays((int)options.DatabaseReportXDays);
                string separator = "";
                string prefix = Lookup.Strings2.Get(1200);
                string criteria = "";
                separator = Lookup.Strings2.Get(3582);
                // Wraps both window ends in resource fragments, and formats both dates with the
                // same format resource. DateTime.Now is read again for the upper bound, so the end
                // is a moment later than the instant fromDate was derived from.
                criteria = criteria + Lookup.Strings2.Get(3612) + prefix + Lookup.Strings2.Get(3620) + fromDate.ToString(Lookup.Strings2.Get(3638)) + separator + Lookup.Strings2.Get(3662) + prefix + Lookup.Strings2.Get(3680) + DateTime.Now.ToString(Lookup.Strings2.Get(3638)) + separator + Lookup.Strings2.Get(3698);
                string sql = Lookup.Strings2.Get(3706) + criteria;
                // Takes the first column of every row returned by the lookup and parses it as a
                // Guid. A value that is not a GUID string makes new Guid throw FormatException,
                // which leaves the method.
                List<Guid> ids = (from row in sdkLookupEngine.LookupSql(sql).Tables[0].Select()
                                  select new Guid(row[0].ToString())).ToList();
                // With no matching IDs the empty list is returned at once, so no per-record
                // framework queries are made.
                if (ids.Count == 0)
                    return reportItems;
                foreach (Guid item in ids)
                {
                    // Each ID costs its own framework query through GetHistoryById. IDs whose
                    // history cannot be found are skipped, so they do not stop the report.
                    Act.Framework.Histories.History actHistory = this.GetHistoryById(item);
                    if (actHistory == null)
                        continue;
                    // The SDK history already carries the manager's user name, so no user lookup
                    // is needed here, unlike the API branch.
                    GenericHistory result = new GenericHistory
                    {
                        Id = actHistory.ID,
                        Date = actHistory.StartTime,
                        Duration = actHistory.Duration,
                        RecordManager = actHistory.ManageUserName,
                        Regarding = actHistory.Regarding,
                        Result = actHistory.HistoryType.Name
                    };
                    reportItems.Add(result);
                }
            }
            else if (ActConnectionType == ActConnectionType.Api)
            {
                List<History> histories = new List<History>();
                // Only a lower bound is set: start time greater than or equal to now minus the
                // configured days, sent as an OData date string.
                List<FilterCriteria> filter = new List<FilterCriteria>
                {
                    new FilterCriteria
                    {
                        FieldName = Lookup.Strings2.Get(1226),
                        Operator = Operator.GreaterThanOrEquals,
                        Value = AWAI.Shared.Helpers.DateTimeOffsetToODataString(DateTime.Now.AddDays((int)options.DatabaseReportXDays * -1))
                    }
                };
                // Offset-based paging. The offset advances by RecordsPerPage after every call, and
                // the loop ends at the first null or empty page. For example, with RecordsPerPage
                // 100 and pages of 100, 100 and 50 followed by an empty page, calls are made at
                // offsets 0, 100, 200 and 300.
                int offset = 0;
                while (true)
                {
                    List<History> list = ActManager.awaiFramework.GetHistories(filter, offset);
                    offset += ActManager.awaiFramework.RecordsPerPage;
                    if (list == null || list.Count == 0)
                    {
                        break;
                    }
                    histories.AddRange(list);
                }
                // Users are fetched once and reused for every history. A ManagerID that matches no
                // user leaves RecordManager null instead of throwing.
                List<User> users = ActManager.awaiFramework.GetUsers();
                using (List<History>.Enumerator enumerator = histories.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var hist = enumerator.Current;
                        GenericHistory item = new GenericHistory
                        {
                            Id = hist.ID,
                            Date = hist.StartTime.LocalDateTime,
                            Duration = hist.Duration,
                            RecordManager = users.FirstOrDefault(user => user.ID == hist.ManagerID)?.DisplayName,
                            Regarding = hist.Regarding,
                            Result = hist.HistoryType.Name
                        };
                        reportItems.Add(item);
                    }
                }
            }
            return reportItems;
        }

        public List<GenericActivity> GetActivitiesForDbReport(NoticeOptions options)
        {
            List<GenericActivity> reportItems = new List<GenericActivity>();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                DateTime fromDate = DateTime.Now - TimeSpan.FromDays((int)options.DatabaseReportXDays);
                string separator = "";
                string prefix = Lookup.Strings2.Get(1200);
                string criteria = "";
                separator = Lookup.Strings2.Get(3582);
                criteria = criteria + Lookup.Strings2.Get(3612) + prefix + Lookup.Strings2.Get(3620) + fromDate.ToString(Lookup.Strings2.Get(3638)) + separator + Lookup.Strings2.Get(3662) + prefix + Lookup.Strings2.Get(3680) + DateTime.Now.ToString(Lookup.Strings2.Get(3638)) + separator + Lookup.Strings2.Get(3698);
                // Uses the same date-window criteria as the history report but a different SQL
                // prefix resource, so this lookup returns activity IDs.
                string sql = Lookup.Strings2.Get(3782) + criteria;
                List<Guid> ids = (from row in sdkLookupEngine.LookupSql(sql).Tables[0].Select()
                                  select new Guid(row[0].ToString())).ToList();
                if (ids.Count == 0)
                    return reportItems;
                foreach (Guid item in ids)
                {
                    // Each ID is fetched on its own, and only the first instance of the returned
                    // array is mapped.
                    Act.Framework.Activities.Activity actActivity = ActFwk.Activities.GetActivityInstancesByActivityId(new[] { item })[0];
                    GenericActivity result = MapFromActActivity(actActivity);
                    reportItems.Add(result);
                }
            }
            else if (ActConnectionType == ActConnectionType.Api)
            {
                List<AWAI.Framework.Classes.User> users = ActManager.awaiFramework.GetUsers();
                // Asks for activities scheduled for every user the API returns, between now minus
                // the configured days and now. The false flag is passed through unchanged.
                foreach (AWAI.Framework.Classes.Activity item in ActManager.awaiFramework.GetActivitiesScheduledForUsers((from user in users
                                                                                                                       select user.ID).ToList(), false, DateTimeOffset.Now.AddDays((int)options.DatabaseReportXDays * -1), DateTimeOffset.Now))
                {
                    GenericActivity result = MapFromAwaiActivity(item);
                    reportItems.Add(result);
                }
            }
            return reportItems;
        }

        /// <summary>
        /// Sets every shared static field before first use: the lookup engine, the four lock
        /// objects, both framework references, the singleton, the initialized flag and the OLE DB
        /// connection. It also gets the logger once for all instances.
        /// </summary>
        static ActManager()
        {
            sdkLookupEngine = null;
            initLock = new object();
            sdkLock = new object();
            oleDbLock = new object();
            frameworkLock = new object();
            actFramework = null;
            instance = null;
            isInitialized = false;
            ActManager.awaiFramework = null;
            logger = (KQC.Logging.Logger)GetLogger();
            oleDbConnection = null;
        }

        /// <summary>
        /// Appends an entry to the list returned by CustomTables. Only the table name and display
        /// name are filled in, both read from the API custom table through the helper getters.
        /// </summary>
        private void AddCustomTable(AWAI.Framework.Classes.CustomEntities.CustomTable table)
        {
            List<GenericCustomTable> tables = CustomTables;
            GenericCustomTable customTable = new GenericCustomTable();
            SetTableName(customTable, GetCustomTableName(table));
            SetDisplayName(customTable, GetCustomTableDisplayName(table));
            tables.Add(customTable);
        }

        /// <summary>
        /// Monitor.Exit throws SynchronizationLockException if the calling thread does not hold the
        /// lock on target, so calls must pair with an earlier enter on the same object.
        /// </summary>
        internal static void ExitMonitor(object target) { Monitor.Exit(target); }

        internal static bool AlwaysTrue() { return true; }

        internal static bool AlwaysFalse() { return false; }

        internal static DateTime GetCurrentTime() { return DateTime.Now; }

        internal static DateTime GetLastLoginTime(object framework) { return ((AWAIFramework)framework).LastLoginTime; }

        /// <summary>
        /// Inclusive comparison: equal times count as not after.
        /// </summary>
        internal static bool IsNotAfter(DateTime first, DateTime second) { return first <= second; }

        internal static bool IsFrameworkLoggedIn(object framework) { return ((AWAIFramework)framework).IsLoggedIn; }

        internal static object GetActFramework() { return ActFwk; }

        internal static object GetCurrentDatabase(object framework) { return ((ActFramework)framework).CurrentDatabase; }

        internal static object GetCurrentUser(object framework) { return ((ActFramework)framework).CurrentUser; }

        internal static Guid GetUserId(object user) { return ((Act.Framework.Users.User)user).ID; }

        internal static Guid GetCurrentUserId(object framework) { return ((AWAIFramework)framework).CurrentUserID; }

        /// <summary>
        /// Returns the resource string typed as object, so callers cast it back to string.
        /// </summary>
        internal static object GetStringResource(int index) { return Lookup.Strings2.Get(index); }

        /// <summary>
        /// The message must be a string; any other type fails the cast.
        /// </summary>
        internal static void WriteLog(object log, object message) { ((KQC.Logging.Logger)log).Log((string)message); }

        internal static object GetDefaultInstance() { return Instance; }

        /// <summary>
        /// Works for any DbConnection, including the OleDbConnection returned by
        /// GetOleDbConnection.
        /// </summary>
        internal static System.Data.ConnectionState GetConnectionState(object connection) { return ((System.Data.Common.DbConnection)connection).State; }

        internal static object GetOleDbConnection(object framework) { return ((ActFramework)framework).CurrentACTOLEDB2; }

        /// <summary>
        /// Unlike OpenConnection, this accepts only an OleDbConnection.
        /// </summary>
        internal static void CloseOleDbConnection(object connection) { ((OleDbConnection)connection).Close(); }

        internal static void OpenConnection(object connection) { ((System.Data.Common.DbConnection)connection).Open(); }

        internal static object GetSdkInstance() { return SdkLookupEngine.GetInstance; }

        /// <summary>
        /// The engine must be a SdkLookupEngine and the connection an OleDbConnection. The SDK
        /// report queries go through the engine this sets up.
        /// </summary>
        internal static void InitializeSdkEngine(object engine, object connection) { ((SdkLookupEngine)engine).Initialize((OleDbConnection)connection); }

        internal static System.Type ResolveType(System.RuntimeTypeHandle handle) { return System.Type.GetTypeFromHandle(handle); }

        /// <summary>
        /// The value is cast to string first. Enum.Parse throws ArgumentException when the value
        /// names no member of enumType.
        /// </summary>
        internal static object ParseEnum(System.Type enumType, object value, bool ignoreCase) { return System.Enum.Parse(enumType, (string)value, ignoreCase); }

        internal static object GetActivityTypeName(object activity) { return ((GenericActivity)activity).ActivityTypeName; }

        internal static object GetActivityDetails(object activity) { return ((GenericActivity)activity).Details; }

        internal static DateTimeOffset GetActivityEndTime(object activity) { return ((GenericActivity)activity).EndTime; }

        internal static object GetActivityPriorityName(object activity) { return ((GenericActivity)activity).ActivityPriorityName; }

        internal static object GetActivitySubject(object activity) { return ((GenericActivity)activity).Subject; }

        internal static object GetActivityScheduledBy(object activity) { return ((GenericActivity)activity).ScheduledBy; }

        internal static object GetActivityScheduledFor(object activity) { return ((GenericActivity)activity).ScheduledFor; }

        internal static DateTimeOffset GetActivityStartTime(object activity) { return ((GenericActivity)activity).StartTime; }

        internal static object GetActivityLocation(object activity) { return ((GenericActivity)activity).Location; }

        internal static bool IsNullOrEmptyString(object value) { return string.IsNullOrEmpty((string)value); }

        /// <summary>
        /// string.StartsWith(string) compares using the current culture, not ordinally.
        /// </summary>
        internal static bool StringStartsWith(object value, object prefix) { return ((string)value).StartsWith((string)prefix); }

        internal static object GetRichEditDocument(object server) { return ((DevExpress.XtraRichEdit.RichEditDocumentServer)server).Document; }

        /// <summary>
        /// Appends HTML to the end of the sub-document and returns the range it inserted.
        /// </summary>
        internal static object AppendHtml(object document, object html) { return ((DevExpress.XtraRichEdit.API.Native.SubDocument)document).AppendHtmlText((string)html); }

        internal static object GetRichText(object server) { return ((DevExpress.XtraRichEdit.RichEditDocumentServer)server).Text; }

        internal static void DisposeObject(object target) { ((System.IDisposable)target).Dispose(); }

        internal static void SetRtf(object box, object rtf) { ((System.Windows.Forms.RichTextBox)box).Rtf = (string)rtf; }

        internal static object GetControlText(object control) { return ((System.Windows.Forms.Control)control).Text; }

        internal static object GetCustomEntities(object framework) { return ((ActFramework)framework).CustomEntities; }

        internal static object GetCustomSubEntities(object manager) { return ((Act.Framework.CustomEntities.CustomEntityManager)manager).GetCustomSubEntities(); }

        internal static object GetDescriptorName(object descriptor) { return ((Act.Framework.CustomEntities.CustomEntityDescriptor)descriptor).Name; }

        internal static void SetTableName(object table, object name) { ((GenericCustomTable)table).TableName = (string)name; }

        internal static object GetDescriptorDisplayName(object descriptor) { return ((Act.Framework.CustomEntities.CustomEntityDescriptor)descriptor).DisplayName; }

        internal static void SetDisplayName(object table, object name) { ((GenericCustomTable)table).DisplayName = (string)name; }

        internal static object GetTableName(object table) { return ((GenericCustomTable)table).TableName; }

        /// <summary>
        /// ToUpper uses the current culture, so results can differ between machines with different
        /// culture settings.
        /// </summary>
        internal static object ToUpperString(object value) { return ((string)value).ToUpper(); }

        /// <summary>
        /// Passes the database, user name and password straight through to the framework log-on.
        /// </summary>
        internal static void LogOn(object framework, object database, object userName, object password) { ((ActFramework)framework).LogOn((string)database, (string)userName, (string)password); }

        internal static object GetDatabaseLockedMessage() { return Strings.ActManager_Login_Database_is_locked_; }

        /// <summary>
        /// Returns the framework's own success flag rather than throwing when the log-in fails.
        /// </summary>
        internal static bool TryLogIn(object framework) { return ((AWAIFramework)framework).LogIn(); }

        internal static object GetSpecialFolderPath(System.Environment.SpecialFolder folder) { return System.Environment.GetFolderPath(folder); }

        internal static object CombinePath(object first, object second) { return System.IO.Path.Combine((string)first, (string)second); }

        internal static bool DirectoryExists(object path) { return Directory.Exists((string)path); }

        /// <summary>
        /// CreateDirectory also creates missing parent folders, does nothing if the folder already
        /// exists, and returns its DirectoryInfo.
        /// </summary>
        internal static object EnsureDirectory(object path) { return System.IO.Directory.CreateDirectory((string)path); }

        internal static object GetSupplementalFileManager(object framework) { return ((ActFramework)framework).SupplementalFileManager; }

        internal static object GetWorkgroup(object manager) { return ((Act.Framework.SupplementalFiles.SupplementalFileManager)manager).Workgroup; }

        /// <summary>
        /// The boolean is passed unchanged to Workgroup.GetTypePath together with the supplemental
        /// type.
        /// </summary>
        internal static object GetTypePath(object workgroup, Act.Framework.SupplementalFiles.SupplementalType type, bool flag) { return ((Act.Framework.SupplementalFiles.Workgroup)workgroup).GetTypePath(type, flag); }

        internal static int GetStringLength(object value) { return ((string)value).Length; }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when start plus length goes past the end of the
        /// string.
        /// </summary>
        internal static object SubstringOf(object value, int start, int length) { return ((string)value).Substring(start, length); }

        /// <summary>
        /// Ordinal, case-sensitive comparison. A null value throws NullReferenceException, while a
        /// null other just returns false.
        /// </summary>
        internal static bool StringEquals(object value, object other) { return ((string)value).Equals((string)other); }
    }
}
