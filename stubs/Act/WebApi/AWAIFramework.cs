// Stand-in for the Act! web-API client. Where the web API lives: the address given to the client is a place on this
// machine -- the path of the database's JSON file, a file:// URL to it, or an http(s) URL, which is answered from the
// file named by the ACT_WEBAPI_DB environment variable (no network is used). The database name is not checked.
// LogIn() returns false for a wrong user name or password; every other call before a successful log-in throws
// UnauthorizedAccessException, as the web API answers 401.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Act.Stubs;
using AWAI.Framework.Classes;
using AWAI.Framework.Classes.Accessors;
using AWAI.Framework.Classes.Activities;
using AWAI.Framework.Classes.CustomEntities;
using AWAI.Framework.Enums;
using AWAI.Framework.Filtering;

namespace AWAI.Framework
{
    public class AWAIFramework
    {
        readonly string url, user, password;
        ActStore store;
        StoreUser me;

        public AWAIFramework(string url, string database, string user, string password, object options)
        {
            this.url = url;
            this.user = user;
            this.password = password;
        }

        public bool IsLoggedIn => me != null;
        public DateTime LastLoginTime { get; private set; }
        public Guid CurrentUserID => me?.Id ?? Guid.Empty;
        public int RecordsPerPage { get; set; } = 50;
        public List<FieldSelection> ContactFieldsToSelect { get; set; }
        public List<FieldSelection> OpportunityFieldsToSelect { get; set; }
        public List<FieldSelection> CustomEntityFieldsToSelect { get; set; }
        public RestDAL RestDAL => new RestDAL(Store);

        ActStore Store => me != null ? store.Current() : throw new UnauthorizedAccessException("401: not logged in to the Act! web API.");

        /// <summary>The database file the address points at.</summary>
        static string DatabaseFile(string address)
        {
            if (Uri.TryCreate(address, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                return Environment.GetEnvironmentVariable("ACT_WEBAPI_DB") ?? throw new WebException("No Act! web API answers at " + address);
            return uri != null && uri.IsFile ? uri.LocalPath : address;
        }

        public bool LogIn()
        {
            store = ActStore.Open(DatabaseFile(url));
            me = store.Check(user, password);
            if (me != null && !string.Equals(me.Status, "Active", StringComparison.OrdinalIgnoreCase))
                me = null;
            if (me != null)
                LastLoginTime = DateTime.Now;
            return me != null;
        }

        // ---- schema and lists

        public List<CustomTable> GetCustomTables() =>
            Store.CustomTables.Select(t => new CustomTable { Name = t.Name, DisplayName = t.DisplayName ?? t.Name }).ToList();

        public List<Field> GetFields(string entity) =>
            Store.FieldsOf(entity).Select(f => new Field
            {
                Name = f.Name, AliasName = f.Alias ?? f.Name, DisplayName = f.DisplayName ?? f.Name, Type = f.Type,
                IsReadOnly = f.ReadOnly, IsCustom = f.Custom, PickList = f.PickList == null ? null : new FieldPickList { ID = f.PickList.Id }
            }).ToList();

        public List<PickListValue> GetPickListValues(Guid id) =>
            Store.Fields.Values.SelectMany(f => f).Where(f => f.PickList?.Id == id).Take(1)
                 .SelectMany(f => f.PickList.Items).Select(v => new PickListValue { Value = v }).ToList();

        public List<Classes.HistoryType> GetHistoryTypes() =>
            Store.HistoryTypes.Select(t => new Classes.HistoryType { ID = t.Id, Name = t.Name, Description = t.Description ?? t.Name, IsActive = t.Active }).ToList();

        public List<ActivityType> GetActivityTypes() =>
            Store.ActivityTypes.Select(t => new ActivityType { ID = t.Id, Name = t.Name, Description = t.Description ?? t.Name, IsActive = t.Active }).ToList();

        /// <summary>The priorities; the database keeps no inactive ones.</summary>
        public List<Priority> GetPriorities(bool includeInactive) => Store.Priorities.Select(p => new Priority { Name = p }).ToList();

        public List<User> GetUsers() => Store.Users.Select(MapUser).ToList();
        public User GetUserByID(Guid id) => Store.Users.Where(u => u.Id == id).Select(MapUser).FirstOrDefault();
        public User GetUserById(Guid id) => GetUserByID(id);

        public List<Team> GetTeams() => Store.Teams.Select(t => new Team { Id = t.Id, Name = t.Name, Description = t.Description }).ToList();

        static User MapUser(StoreUser u) => new User
        {
            ID = u.Id, UserLogOn = u.Login, Recordid = u.ContactId, DisplayName = u.DisplayName, Status = u.Status,
            LastLogOnDate = Dto(u.LastLogOn), Email = u.Email
        };

        // ---- records

        static DateTimeOffset Dto(DateTime time) => time == default ? DateTimeOffset.MinValue : new DateTimeOffset(time);

        public Contact GetContactByID(Guid id) => Get<Contact>("Contact", id, ContactFieldsToSelect);
        public Contact GetContactById(Guid id) => GetContactByID(id);
        public Opportunity GetOpportunityByID(Guid id) => Get<Opportunity>("Opportunity", id, OpportunityFieldsToSelect);
        public CustomEntity GetCustomEntityByID(string table, Guid id) => Get<CustomEntity>(table, id, CustomEntityFieldsToSelect);

        /// <summary>A contact, opportunity or custom-table record, whichever has the id (null if none).</summary>
        public EntityBase LoadEntityFromId(Guid id)
        {
            var rec = Store.FindAny(id, out var table);
            switch (rec == null ? null : table.ToUpperInvariant())
            {
                case null: return null;
                case "CONTACT": return Make<Contact>(table, rec, null);
                case "OPPORTUNITY": return Make<Opportunity>(table, rec, null);
                default: return Make<CustomEntity>(table, rec, null);
            }
        }

        public List<Contact> GetContacts(int skip) => Query<Contact>("Contact", null, skip, ContactFieldsToSelect);
        public List<Contact> GetContacts(List<FilterCriteria> criteria, int skip) => Query<Contact>("Contact", criteria, skip, ContactFieldsToSelect);
        public List<Opportunity> GetOpportunities(int skip) => Query<Opportunity>("Opportunity", null, skip, OpportunityFieldsToSelect);
        public List<Opportunity> GetOpportunities(List<FilterCriteria> criteria, int skip) => Query<Opportunity>("Opportunity", criteria, skip, OpportunityFieldsToSelect);
        /// <summary>Every matching opportunity, in one answer.</summary>
        public List<Opportunity> GetOpportunities(List<FilterCriteria> criteria) => Query<Opportunity>("Opportunity", criteria, -1, OpportunityFieldsToSelect);
        public List<CustomEntity> GetCustomEntities(string table, int skip) => Query<CustomEntity>(table, null, skip, CustomEntityFieldsToSelect);
        public List<CustomEntity> GetCustomEntities(string table, List<FilterCriteria> criteria, int skip) => Query<CustomEntity>(table, criteria, skip, CustomEntityFieldsToSelect);

        public object GetFieldValue(EntityBase entity, string name) => entity.Values.TryGetValue(name, out var value) ? value : null;

        public void SetFieldValue(EntityBase entity, string name, object value)
        {
            var field = Store.Field(entity.Table, name) ?? throw new ArgumentException("Unknown field: " + name);
            if (field.ReadOnly)
                throw new InvalidOperationException("The field " + name + " is read-only.");
            entity.Values[field.Name] = ActStore.Coerce(field, value);
        }

        public void UpdateContact(Guid id, Contact contact) => Update("Contact", id, contact.Values);
        public void UpdateOpportunity(Guid id, Opportunity opportunity) => Update("Opportunity", id, opportunity.Values);

        /// <summary>Saves a custom-table record: a record read from this client, or its field values by field name (e.g. an ExpandoObject).</summary>
        public void UpdateCustomEntity(string table, Guid id, object entity) =>
            Update(table, id, entity is EntityBase e ? e.Values : (IDictionary<string, object>)entity);

        public void UpdateAccessorsForContact(Guid id, AccessLevel access) => SetAccess("Contact", id, access);
        public void UpdateAccessorsForOpportunity(Guid id, AccessLevel access) => SetAccess("Opportunity", id, access);

        T Get<T>(string table, Guid id, List<FieldSelection> select) where T : EntityBase, new()
        {
            var rec = Store.Find(table, id);
            return rec == null ? null : Make<T>(table, rec, select);
        }

        T Make<T>(string table, StoreRecord rec, List<FieldSelection> select) where T : EntityBase, new()
        {
            var entity = new T
            {
                Table = table, ID = rec.Id, Created = Dto(rec.Created), Edited = Dto(rec.Edited),
                RecordOwner = rec.Creator, RecordManager = rec.Manager
            };
            foreach (var pair in rec.Fields.Where(p => select == null || select.Any(s => string.Equals(s.Name, p.Key, StringComparison.OrdinalIgnoreCase))))
                entity.Values[pair.Key] = pair.Value;
            if (entity is SubLinkedEntityBase linked)
                linked.Contacts = rec.Contacts.Select(Link).ToList();
            if (entity is Contact contact)
                contact.Email = store.EmailOf(table, rec.Fields);
            return entity;
        }

        ContactLink Link(Guid id) => new ContactLink { ID = id, DisplayName = store.NameOf("Contact", store.Find("Contact", id)?.Fields) };

        /// <summary>One page (RecordsPerPage records from <paramref name="skip"/>), or all records when skip is -1.</summary>
        List<T> Query<T>(string table, List<FilterCriteria> criteria, int skip, List<FieldSelection> select) where T : EntityBase, new()
        {
            Store.FieldsOf(table);
            var records = Store.RecordsOf(table).Where(r => Matches(table, r, criteria));
            if (skip >= 0)
                records = records.Skip(skip).Take(RecordsPerPage);
            return records.Select(r => Make<T>(table, r, select)).ToList();
        }

        void Update(string table, Guid id, IDictionary<string, object> values)
        {
            var rec = Store.Find(table, id) ?? throw new ArgumentException("No record " + id + " in " + table);
            lock (store)
            {
                foreach (var pair in values.Where(p => store.Field(table, p.Key) != null))
                    rec.Fields[pair.Key] = ActStore.Coerce(store.Field(table, pair.Key), pair.Value);
                rec.Edited = DateTime.Now;
            }
            store.Save();
        }

        void SetAccess(string table, Guid id, AccessLevel access)
        {
            var rec = Store.Find(table, id) ?? throw new ArgumentException("No record " + id + " in " + table);
            rec.Access = access.Type;
            rec.Accessors = access.Accessors?.Select(a => a.Id).ToList() ?? new List<Guid>();
            store.Save();
        }

        // ---- filters

        bool Matches(string table, StoreRecord rec, List<FilterCriteria> criteria) =>
            criteria == null || ActStore.Evaluate(criteria.Select(c => (c.AndOr == AndOr.Or ? '|' : '&', c.LeftBracket, Test(table, rec, c), c.RightBracket)));

        /// <summary>Tests one record of a query, which has already brought the store up to date.</summary>
        bool Test(string table, StoreRecord rec, FilterCriteria c)
        {
            var stored = store.Value(table, rec, c.FieldName);
            var value = c.Value != null && c.Value.Length > 1 && c.Value[0] == '\'' && c.Value[c.Value.Length - 1] == '\''
                ? c.Value.Substring(1, c.Value.Length - 2).Replace("''", "'") : c.Value;
            var text = stored is DateTime ? null : Convert.ToString(stored, CultureInfo.InvariantCulture) ?? "";
            var how = c.CaseInsensitiveSearch ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            var date = stored as DateTime?;
            switch (c.Operator)
            {
                case Operator.IsNull: return stored == null || text == "";
                case Operator.IsNotNull: return !(stored == null || text == "");
                case Operator.Like: return text != null && text.IndexOf(value.Trim('%'), how) >= 0;
                case Operator.NotLike: return text == null || text.IndexOf(value.Trim('%'), how) < 0;
                case Operator.BeginsWith: return text != null && text.StartsWith(value.TrimEnd('%'), how);
                case Operator.InList: return stored != null && value.Split(',').Any(v => ActStore.Compare(stored, v.Trim(), c.CaseInsensitiveSearch) == 0);
                case Operator.YearIs: return date?.Year == int.Parse(value, CultureInfo.InvariantCulture);
                case Operator.MonthIs: return date?.Month == int.Parse(value, CultureInfo.InvariantCulture);
                case Operator.DayIs: return date?.Day == int.Parse(value, CultureInfo.InvariantCulture);
                case Operator.DatesBetween:
                    var range = value.Split(',');
                    return date != null && ActStore.Compare(date, range[0], false) >= 0 && ActStore.Compare(date, range[1], false) <= 0;
                case Operator.Advanced: throw new NotSupportedException("Advanced filters are not supported.");
            }
            if (stored == null)
                return c.Operator == Operator.IsNotEqualTo;
            int order = ActStore.Compare(stored, value, c.CaseInsensitiveSearch);
            switch (c.Operator)
            {
                case Operator.IsEqualTo: return order == 0;
                case Operator.IsNotEqualTo: return order != 0;
                case Operator.IsAfter: case Operator.Greater: return order > 0;
                case Operator.IsOnOrAfter: case Operator.GreaterThanOrEquals: return order >= 0;
                case Operator.IsBefore: return order < 0;
                default: return order <= 0;
            }
        }

        // ---- histories

        public List<Classes.History> GetHistories(List<FilterCriteria> criteria, int skip) =>
            Store.Histories.Where(h => Matches(null, h, criteria)).Skip(skip).Take(RecordsPerPage).Select(MapHistory).ToList();

        /// <summary>Adds the history (or replaces the one with its id), recorded by the current user.</summary>
        public Classes.History Save(Classes.History history, HistoryFormat format)
        {
            var type = Store.HistoryTypes.FirstOrDefault(t => t.Id == history.HistoryTypeID) ?? throw new ArgumentException("Unknown history type " + history.HistoryTypeID);
            var rec = new StoreHistory
            {
                Id = history.ID == Guid.Empty ? Guid.NewGuid() : history.ID, Created = DateTime.Now, Edited = DateTime.Now,
                Creator = me.Login, Manager = me.Login, Type = type.Name, Regarding = history.Regarding, Details = history.Details,
                Start = history.StartTime.LocalDateTime, End = history.EndTime.LocalDateTime,
                Contacts = history.Contacts?.Select(l => l.ID).ToList() ?? new List<Guid>()
            };
            lock (store)
            {
                store.Histories.RemoveAll(h => h.Id == rec.Id);
                store.Histories.Add(rec);
            }
            store.Save();
            return MapHistory(rec);
        }

        public void CreateAttachmentForHistory(Guid historyId, byte[] content, string fileName)
        {
            var rec = Store.Histories.FirstOrDefault(h => h.Id == historyId) ?? throw new ArgumentException("No history " + historyId);
            rec.AttachmentName = fileName;
            rec.Attachment = content;
            store.Save();
        }

        Classes.History MapHistory(StoreHistory h)
        {
            var type = store.HistoryTypes.FirstOrDefault(t => string.Equals(t.Name, h.Type, StringComparison.OrdinalIgnoreCase));
            return new Classes.History
            {
                ID = h.Id, Created = Dto(h.Created), Edited = Dto(h.Edited), RecordOwner = h.Creator, RecordManager = h.Manager,
                Contacts = h.Contacts.Select(Link).ToList(), HistoryTypeID = type?.Id ?? 0,
                HistoryType = new Classes.HistoryType { ID = type?.Id ?? 0, Name = h.Type, Description = type?.Description ?? h.Type, IsActive = type?.Active ?? true },
                StartTime = Dto(h.Start), EndTime = Dto(h.End), Regarding = h.Regarding, Details = h.Details,
                Duration = (h.End - h.Start).ToString(@"hh\:mm"), ManagerID = store.User(h.Manager)?.Id ?? Guid.Empty
            };
        }

        // ---- activities

        public Activity GetActivityByID(Guid id) => Store.Activities.Where(a => a.Id == id).Select(MapActivity).FirstOrDefault();

        /// <summary>The user's uncleared activities that start on or after the date.</summary>
        public List<Activity> GetActivitiesScheduledForUserFirstUncleared(Guid userId, DateTime from)
        {
            var login = Store.User(userId)?.Login;
            return store.Activities.Where(a => !a.Cleared && a.Start >= from && string.Equals(a.ScheduledFor, login, StringComparison.OrdinalIgnoreCase)).Select(MapActivity).ToList();
        }

        public List<Activity> GetActivitiesScheduledForUsers(List<Guid> userIds, bool includeCleared, DateTimeOffset start, DateTimeOffset end)
        {
            var logins = userIds.Select(id => Store.User(id)?.Login).Where(l => l != null).ToList();
            return store.Activities.Where(a => (includeCleared || !a.Cleared) && a.Start >= start.LocalDateTime && a.Start <= end.LocalDateTime
                                               && logins.Contains(a.ScheduledFor, StringComparer.OrdinalIgnoreCase)).Select(MapActivity).ToList();
        }

        /// <summary>Adds a new activity scheduled by the current user for ScheduledForId (else the current user).</summary>
        public Activity InsertActivity(Activity activity)
        {
            var type = Store.ActivityTypes.FirstOrDefault(t => string.Equals(t.Name, activity.ActivityTypeName, StringComparison.OrdinalIgnoreCase) || t.Id == activity.ActivityTypeId)
                       ?? throw new ArgumentException("Unknown activity type " + activity.ActivityTypeName);
            var rec = new StoreActivity
            {
                Id = Guid.NewGuid(), Created = DateTime.Now, Edited = DateTime.Now, Creator = me.Login, Manager = me.Login, Type = type.Name,
                Priority = activity.ActivityPriorityName, ScheduledBy = me.Login, ScheduledFor = store.User(activity.ScheduledForId)?.Login ?? me.Login,
                Start = activity.StartTime.LocalDateTime, End = activity.EndTime.LocalDateTime, Timeless = activity.IsTimeless,
                Alarmed = activity.IsAlarmed, LeadMinutes = activity.LeadMinutes, Regarding = activity.Subject, Details = activity.Details,
                Location = activity.Location, ExternalId = activity.ExternalId,
                Contacts = activity.Contacts?.Select(l => l.ID).ToList() ?? new List<Guid>(),
                Opportunities = activity.Opportunities?.Select(l => l.Id).ToList() ?? new List<Guid>()
            };
            lock (store)
                store.Activities.Add(rec);
            store.Save();
            return MapActivity(rec);
        }

        /// <summary>Puts the activity on another user's calendar.</summary>
        public void ReassignActivityOrganizer(Guid activityId, Guid userId)
        {
            var rec = Store.Activities.FirstOrDefault(a => a.Id == activityId) ?? throw new ArgumentException("No activity " + activityId);
            rec.ScheduledFor = (store.User(userId) ?? throw new ArgumentException("No user " + userId)).Login;
            rec.Edited = DateTime.Now;
            store.Save();
        }

        Activity MapActivity(StoreActivity a)
        {
            var type = store.ActivityTypes.FirstOrDefault(t => string.Equals(t.Name, a.Type, StringComparison.OrdinalIgnoreCase));
            StoreUser by = store.User(a.ScheduledBy), forUser = store.User(a.ScheduledFor);
            return new Activity
            {
                ID = a.Id, Created = Dto(a.Created), Edited = Dto(a.Edited), RecordOwner = a.Creator, RecordManager = a.Manager,
                AccessorId = forUser?.Id ?? Guid.Empty, IsCleared = a.Cleared, IsAlarmed = a.Alarmed, LeadMinutes = a.LeadMinutes,
                AlarmDue = a.Alarmed ? (a.Start - TimeSpan.FromMinutes(a.LeadMinutes)).ToString(CultureInfo.CurrentCulture) : null,
                ExternalId = a.ExternalId, Location = a.Location, IsTimeless = a.Timeless, ActivityPriorityName = a.Priority,
                ActivityTypeId = type?.Id ?? 0, ActivityTypeName = type?.Name ?? a.Type, ActivityTypeDescription = type?.Description ?? a.Type,
                Subject = a.Regarding, Details = a.Details, ScheduledById = by?.Id ?? Guid.Empty, ScheduledBy = by?.DisplayName ?? a.ScheduledBy,
                ScheduledFor = forUser?.DisplayName ?? a.ScheduledFor, ScheduledForId = forUser?.Id ?? Guid.Empty,
                StartTime = Dto(a.Start), EndTime = Dto(a.End),
                Contacts = a.Contacts.Select(Link).ToList(),
                Opportunities = a.Opportunities.Select(id => new OpportunityLink { Id = id, DisplayName = store.NameOf("Opportunity", store.Find("Opportunity", id)?.Fields) }).ToList()
            };
        }
    }

    /// <summary>The web API's own information (meta values such as "Version").</summary>
    public class RestDAL
    {
        readonly ActStore store;
        internal RestDAL(ActStore store) { this.store = store; }

        public string GetMetaValue(string name) => store.Meta.TryGetValue(name, out var value) ? value : null;
    }
}
