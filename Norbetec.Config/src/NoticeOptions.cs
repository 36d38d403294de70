/*
 * Holds one notice's settings as a mutable property bag that is read and written as JSON through
 * Newtonsoft.Json. The constructor gives every list property and both nested report settings
 * objects a non-null starting value, so callers can add items without null checks. IsLegacy is
 * derived from NoticeType and kept out of the JSON. Clone makes an independent copy by serializing
 * the object and reading it back.
 */
using System;
using System.Collections.Generic;
using Norbetec.Config.Enums;
using Newtonsoft.Json;

namespace Norbetec.Config
{
    /// <summary>
    /// Marks the type for runtime serialization. The JSON paths below (JsonIgnore and Clone) go
    /// through Newtonsoft, which does not require this attribute.
    /// </summary>
    [Serializable()]
    public class NoticeOptions
    {
        public string Name { get; set; }
        public Boolean NoticeEnabled { get; set; }

        public string TemplatePath { get; set; }

        public RecordType RecordType { get; set; }

        public string RenewalField { get; set; }

        public string TableName { get; set; }


        public string Subject { get; set; }

        public string CC { get; set; }

        public string BCC { get; set; }

        public Boolean RecordHistory { get; set; }

        public string HistoryType { get; set; }

        public Boolean AttachMessageFile { get; set; }

        public List<DayObject> DaySettings { get; set; }

        public Boolean SendEmailToContact { get; set; }

        public Boolean SendReportToEmail { get; set; }

        public string ReportEmailAddress { get; set; }

        public Frequency Frequency { get; set; }

        public List<String> ReportColumns { get; set; }

        public Boolean OnlyProcessMostRecentRecord { get; set; }

        public List<CustomFilterCriteria> Criteria { get; set; }

        public List<FieldUpdateObject> FieldUpdateActions { get; set; }

        public List<ActivitySetting> ActivitySettings { get; set; }

        public Boolean DoesNotNeedDateField { get; set; }

        public List<string> DOWList { get; set; }

        public List<string> DOMList { get; set; }

        public string TriggerType { get; set; }

        public string Priority { get; set; }

        public Boolean UsePrimaryEmailField { get; set; }

        public Boolean UseContactEmailFields { get; set; }

        public Boolean UseCustomEmailFields { get; set; }

        /// <summary>
        /// Unlike the List properties, these two are single strings. The constructor sets them to
        /// empty rather than null.
        /// </summary>
        public string ListOfContactEmailFields { get; set; }

        public string ListOfCustomEmailFields { get; set; }

        public bool CCRecordManager { get; set; }

        public bool BCCRecordManager { get; set; }

        public bool ChangeReplyToCustom { get; set; }

        public string ReplyToAddress { get; set; }
        public NoticeType NoticeType { get; set; }

        public ActivityUsersToInclude ActivityUsersToInclude { get; set; }

        public List<string> ActivitySelectedUsers { get; set; }

        public ActivityTypesToInclude ActivityTypesToInclude { get; set; }

        public List<string> SelectedActivityTypes { get; set; }

        public ActivityTriggerType ActivityTriggerType { get; set; }

        public int ActivityTriggerTime { get; set; }

        public ActivityTriggerTimeType ActivityTriggerTimeType { get; set; }

        public ActivitySendEmailTo ActivitySendEmailTo { get; set; }

        public List<CriteriaObject> QueryList { get; set; }

        public List<RDBNoticeSetting> RDBNoticeSettings { get; set; }

        public String RDBNoticeMessage { get; set; }

        public String R4AUsername { get; set; }

        public String R4APassword { get; set; }

        public String R4AEmailBody { get; set; }

        public String R4AReportName { get; set; }

        public Boolean ChangeReplyToRecordManager { get; set; }

        public Boolean ChangeReplyToActivityUser { get; set; }

        public Boolean DoNotSendActivityNoticeToUsers { get; set; }

        public string FieldChangeName { get; set; }

        public Boolean ReportAsAttachment { get; set; }

        public Boolean ReportAsBody { get; set; }

        public ChartReportSettings ChartReportSettings { get; set; }

        public KpiReportSettings KpiReportSettings { get; set; }

        public List<LimitedAccessItem> LimitedAccessSettings { get; set; }

        public DatabaseReportType DatabaseReportType { get; set; }

        public int DatabaseReportXDays { get; set; }

        /// <summary>
        /// A notice stored without a type (older files) is legacy; editing it makes it an e-mail
        /// notice.
        /// </summary>
        [JsonIgnore]
        public Boolean IsLegacy
        {
            // This is true only when NoticeType holds NoticeType.Null. A freshly constructed
            // instance starts as EmailNotice, so it reports false until Null is assigned or read
            // from JSON.
            get { return NoticeType == NoticeType.Null; }
        }

        /// <summary>
        /// Sets the defaults: enabled, Opportunity record type, and EmailNotice type. It also
        /// creates all twelve lists and the two report settings objects. Other strings such as Name
        /// and Subject stay null, ints stay 0, and every other bool stays false.
        /// </summary>
        public NoticeOptions()
        {
            NoticeEnabled = true;
            DaySettings = new List<DayObject>();
            Criteria = new List<CustomFilterCriteria>();
            FieldUpdateActions = new List<FieldUpdateObject>();
            ActivitySettings = new List<ActivitySetting>();
            DOWList = new List<string>();
            DOMList = new List<string>();
            RecordType = RecordType.Opportunity;
            NoticeType = NoticeType.EmailNotice;
            ReportColumns = new List<string>();
            ActivitySelectedUsers = new List<string>();
            SelectedActivityTypes = new List<string>();
            ListOfContactEmailFields = "";
            ListOfCustomEmailFields = "";
            QueryList = new List<CriteriaObject>();
            RDBNoticeSettings = new List<RDBNoticeSetting>();
            ChartReportSettings = new ChartReportSettings();
            KpiReportSettings = new KpiReportSettings();
            LimitedAccessSettings = new List<LimitedAccessItem>();
        }

        /// <summary>
        /// Returns null when Name has never been set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Makes a deep copy, so editing the clone's lists or nested settings leaves the source
        /// untouched. Anything not serialized, such as IsLegacy, is recomputed on the copy rather
        /// than copied.
        /// </summary>
        public NoticeOptions Clone()
        {
            var json = JsonConvert.SerializeObject(this);

            // Replace makes the deserializer build fresh collections and objects from the JSON
            // rather than populating the ones the constructor just created. For example, a source
            // with two DaySettings yields a new list holding exactly those two entries.
            var settings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };
            return JsonConvert.DeserializeObject<NoticeOptions>(json, settings);
        }
    }
}
