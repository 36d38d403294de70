using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Db.Sdk;
using Xunit;

namespace Norbetec.Tests
{
    /// <summary>
    /// ActManager over a small database file of the Act! stand-in (Jane's renewal is 5 days away, John's 6, Old Roe's
    /// was a year ago today).
    /// </summary>
    [Collection("ActManager")]
    public class DbTests : IDisposable
    {
        static readonly Guid Jane = new Guid("00000000-0000-0000-0000-0000000000c1");
        static readonly Guid John = new Guid("00000000-0000-0000-0000-0000000000c2");
        static readonly Guid Old = new Guid("00000000-0000-0000-0000-0000000000c3");
        static readonly Guid Call = new Guid("00000000-0000-0000-0000-0000000000e1");
        readonly string db = Path.Combine(Path.GetTempPath(), "dbtests-" + Guid.NewGuid() + ".json");
        ActManager act = ActManager.Instance;

        public DbTests()
        {
            string Day(int n) => DateTime.Today.AddDays(n).ToString("yyyy-MM-dd'T'HH:mm:ss");
            File.WriteAllText(db, (@"{
 'users': [ { 'id': '00000000-0000-0000-0000-0000000000a1', 'login': 'alice', 'password': 'secret', 'displayName': 'Alice', 'contactId': '" + Jane + @"', 'lastLogOn': '" + Day(0) + @"' },
            { 'id': '00000000-0000-0000-0000-0000000000a2', 'login': 'bob', 'password': 'b', 'displayName': 'Bob' } ],
 'fields': { 'Company': [], 'Group': [], 'Opportunity': [ { 'name': 'Name', 'alias': 'NAME', 'displayName': 'Name' } ],
   'Contact': [ { 'name': 'Contact', 'alias': 'CONTACT', 'displayName': 'Contact' }, { 'name': 'Status', 'alias': 'STATUS', 'displayName': 'Status' },
                { 'name': 'RenewalDate', 'alias': 'RENEWAL', 'displayName': 'Renewal Date', 'type': 'Date' }, { 'name': 'Tags', 'alias': 'TAGS', 'displayName': 'Tags', 'type': 'List' } ],
   'Policies': [ { 'name': 'Premium', 'alias': 'PREMIUM', 'displayName': 'Premium', 'type': 'Currency' } ] },
 'customTables': [ { 'name': 'Policies', 'displayName': 'Insurance Policies' } ],
 'contacts': [ { 'id': '" + Jane + @"', 'fields': { 'Contact': 'Jane Doe', 'Status': 'Customer', 'RenewalDate': '" + Day(5) + @"' } },
               { 'id': '00000000-0000-0000-0000-0000000000c2', 'fields': { 'Contact': 'John Roe', 'RenewalDate': '" + Day(6) + @"' } },
               { 'id': '" + Old + @"', 'fields': { 'Contact': 'Old Roe', 'RenewalDate': '" + DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd") + @"' } } ],
 'activityTypes': [ { 'id': 1, 'name': 'Call' } ], 'priorities': [ 'High' ], 'historyTypes': [ { 'id': 1, 'name': 'E-mail Sent' } ]
}").Replace('\'', '"'));
        }

        public void Dispose() => File.Delete(db);

        void LogIn(ActConnectionType type = ActConnectionType.Api)
        {
            Assert.True(act.Login(db, "Test", "alice", "secret", type));
            if (type == ActConnectionType.Api)
                act.Initialize();
        }

        JToken Stored(string list) => JObject.Parse(File.ReadAllText(db))[list];

        void Change(Action<JObject> change)
        {
            JObject store = JObject.Parse(File.ReadAllText(db));
            change(store);
            File.WriteAllText(db, store.ToString());
        }

        /// <summary>Alice's call, scheduled by Bob, that started the given time ago.</summary>
        void AddCall(TimeSpan ago) => Change(store => store["activities"] = JArray.Parse("[ { 'id': '" + Call + "', 'type': 'Call', 'scheduledBy': 'bob', 'scheduledFor': 'alice', 'start': '" + (DateTime.Now - ago).ToString("yyyy-MM-dd'T'HH:mm:ss") + "' } ]"));

        static CriteriaObject Criterion(QueryOperatorEnum op, string value, string andOr) =>
            new CriteriaObject { FieldName = "Renewal Date", OperatorObject = new QueryOperator(op), Value = value, AndOr = andOr };

        [Fact]
        public void WebApiLoginAndInitializeLoadTheSchema()
        {
            LogIn();
            Assert.Equal("Insurance Policies", act.CustomTables.Single(t => t.TableName == "Policies").DisplayName);
            Assert.Equal(new[] { "Contact", "Status", "Renewal Date" }, act.GetAllFields("Contact").Select(f => f.FieldDisplayName));
            Assert.Equal(GenericFieldType.Currency, act.DatabaseFields["POLICIES"].Single().FieldType);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Assert.False(act.Login(db, "Test", "alice", "wrong", ActConnectionType.Api));
            Assert.False(act.IsLoggedIn);
        }

        [Fact]
        public void RenewalRecordsAreTheContactsWhoseDateIsThatManyDaysAway()
        {
            LogIn();
            Assert.Equal(new[] { Jane }, act.GetRenewalRecords(RecordType.Contact, "Contact", 5, "Renewal Date", new List<CriteriaObject>()));
        }

        [Fact]
        public void DaysBeforeAndAfterTodayCountBackAndForward()
        {
            LogIn();
            var criteria = new List<CriteriaObject> { Criterion(QueryOperatorEnum.DaysBeforeToday, "400", "And"), Criterion(QueryOperatorEnum.DaysAfterToday, "5", "And") };
            Assert.Equal(new[] { Jane, Old }, act.GetRenewalRecords(RecordType.Contact, "Contact", 0, "", criteria).OrderBy(id => id));
        }

        [Fact]
        public void ThisMonthJoinedWithOrIsThisMonthOfThisYear()
        {
            LogIn();
            var criteria = new List<CriteriaObject> { Criterion(QueryOperatorEnum.DaysBeforeToday, "1", "And"), Criterion(QueryOperatorEnum.CurrentMonth, null, "Or") };
            Assert.Equal(new[] { Jane, John }, act.GetRenewalRecords(RecordType.Contact, "Contact", 0, "", criteria).OrderBy(id => id));
        }

        [Fact]
        public void ThisMonthOnAnAnnualEventIsThisMonthOfAnyYear()
        {
            Change(store =>
            {
                ((JArray)store["fields"]["Contact"]).Add(JObject.Parse("{ 'name': 'BirthDate', 'alias': 'BIRTH', 'displayName': 'Birth Date', 'type': 'AnnualEvent' }"));
                store["contacts"][2]["fields"]["BirthDate"] = DateTime.Today.AddYears(-30).ToString("yyyy-MM-dd");
            });
            LogIn();
            var criteria = new List<CriteriaObject> { new CriteriaObject { FieldName = "Birth Date", OperatorObject = new QueryOperator(QueryOperatorEnum.CurrentMonth), AndOr = "And" } };
            Assert.Equal(new[] { Old }, act.GetRenewalRecords(RecordType.Contact, "Contact", 0, "", criteria));
        }

        [Fact]
        public void ColumnsThatDifferOnlyInCaseAreOneColumn()
        {
            Assert.Single(new HashSet<CustomizeColumnsObject> { new CustomizeColumnsObject(RecordType.Contact, "Renewal Date"), new CustomizeColumnsObject(RecordType.Contact, "renewal date") });
        }

        [Fact]
        public void ContactByIdHasItsFieldValues()
        {
            LogIn();
            GenericEntity jane = act.GetContactById(Jane);
            Assert.Equal("Jane Doe", jane.GetValueByFieldDisplayName("Contact"));
            Assert.Equal("Customer", jane.GetValueByFieldAliasName("STATUS"));
        }

        [Fact]
        public void ActivityOfTheMatchingDayAndHistoryAreStored()
        {
            LogIn();
            var notice = new NoticeOptions { Name = "Renewal", HistoryType = "E-mail Sent" };
            notice.ActivitySettings.Add(new ActivitySetting { DaySetting = new DayObject(5, BeforeOrAfter.Before), ActivityCategory = "Call", Priority = "High", ScheduleWith = "Bob", Regarding = "Call Jane" });
            act.CreateActivity(notice, Jane, -5, null);
            Assert.Null(Stored("activities"));
            act.CreateActivity(notice, Jane, 5, null);
            act.CreateHistory(act.GetContactById(Jane), notice, false, null);

            JToken activity = Stored("activities").Single();
            Assert.Equal(new object[] { "Call Jane", "bob", Jane.ToString() }, new object[] { (string)activity["regarding"], (string)activity["scheduledFor"], (string)activity["contacts"][0] });
            Assert.Equal(DateTime.Today.AddDays(5), DateTime.Parse((string)activity["start"]).Date);
            Assert.Equal(Jane.ToString(), (string)Stored("histories").Single(h => (string)h["type"] == "E-mail Sent")["contacts"][0]);
        }

        [Fact]
        public void EmailFieldsGiveOnlyTheAddressesThatAreThere()
        {
            LogIn();
            Assert.Equal(new[] { "John Roe" }, act.GetEmailAddressByFields(act.GetContactById(John), false, true, "Status;No Such Field;Contact;", false, "", "", null));
        }

        [Fact]
        public void ActivityIsScheduledForItsUser()
        {
            AddCall(TimeSpan.Zero);
            LogIn();
            Assert.Equal(new Guid("00000000-0000-0000-0000-0000000000a1"), act.GetActivityById(Call).ScheduledForId);
        }

        [Theory]
        [InlineData(ActConnectionType.Api)]
        [InlineData(ActConnectionType.Sdk)]
        public void ActivityNoticeFiresTheSetTimeAfterTheStart(ActConnectionType type)
        {
            // The notice matches to the minute: stay clear of the next one.
            if (DateTime.Now.Second > 50)
                Thread.Sleep(10000);
            AddCall(TimeSpan.FromHours(2));
            LogIn(type);
            var notice = new NoticeOptions { ActivityTriggerType = ActivityTriggerType.SpecificTime, ActivityTriggerTime = 2, ActivityTriggerTimeType = ActivityTriggerTimeType.Hours };
            Assert.Equal(new[] { Call }, act.GetActivityNoticeIds(notice));
        }

        [Fact]
        public void UserLoginReportListsTheActiveUsersNotSeenForThatManyDays()
        {
            LogIn();
            Assert.Equal(new[] { "bob" }, act.GetUserLoginsForDbReport(new NoticeOptions { DatabaseReportXDays = 30 }).Select(u => u.Name));
        }

        [Fact]
        public void FieldUpdateChangesTheContact()
        {
            LogIn(ActConnectionType.Sdk);
            var notice = new NoticeOptions();
            notice.FieldUpdateActions.Add(new FieldUpdateObject { RecordType = "Contact", FieldName = "Status", Value = "Former" });
            act.UpdateActFields(notice, new GenericEntity { Id = Jane }, null, null);
            Assert.Equal("Former", (string)Stored("contacts")[0]["fields"]["Status"]);
        }

        [Fact]
        public void FieldUpdateKeepsItsRelativeDateForTheNextRecord()
        {
            LogIn(ActConnectionType.Sdk);
            var notice = new NoticeOptions();
            notice.FieldUpdateActions.Add(new FieldUpdateObject { RecordType = "Contact", FieldName = "Renewal Date", Value = "<<tomorrow>>" });
            act.UpdateActFields(notice, new GenericEntity { Id = Jane }, null, null);
            Assert.Equal(DateTime.Today.AddDays(1), DateTime.Parse((string)Stored("contacts")[0]["fields"]["RenewalDate"]).Date);
            Assert.Equal("<<tomorrow>>", notice.FieldUpdateActions[0].Value);
        }
    }
}
