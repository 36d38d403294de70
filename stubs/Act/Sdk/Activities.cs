// Stand-in for the Act! SDK: activities (scheduled tasks and meetings) of a local Act! database, their types, priorities,
// filters, and the template that creates a new activity.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Act.Framework.CalendarDelegates;
using Act.Framework.Contacts;
using Act.Framework.Opportunities;
using Act.Shared.Collections;
using Act.Stubs;

namespace Act.Framework.Activities
{
    public class ActivityType
    {
        public int ActivityTypeId { get; internal set; }
        public string Name { get; internal set; }
    }

    public class ActivityPriority
    {
        public string Name { get; internal set; }
    }

    /// <summary>A user named on an activity: reads as the user's log-on name where text is wanted.</summary>
    public class ActivityUser
    {
        public Guid ID { get; internal set; }
        public string Name { get; internal set; }
        public override string ToString() => Name;
        public static implicit operator string(ActivityUser user) => user?.Name;
    }

    public class ActivityContact
    {
        internal string Name;
        public Guid ContactID { get; internal set; }
        public override string ToString() => Name;
    }

    public class Activity
    {
        public Guid ID { get; internal set; }
        public Guid ActivityId => ID;
        public Guid AccessorID { get; internal set; }
        public bool IsCleared { get; internal set; }
        public bool IsAlarmed { get; internal set; }
        public int LeadMinutes { get; internal set; }
        /// <summary>When the alarm goes off (start time less the lead minutes), or null without an alarm.</summary>
        public string AlarmDue => IsAlarmed ? (StartTime - TimeSpan.FromMinutes(LeadMinutes)).ToString() : null;
        public string ExternalID { get; internal set; }
        public string Location { get; internal set; }
        public bool IsTimeless { get; internal set; }
        public string PriorityName { get; internal set; }
        public int ActivityTypeID { get; internal set; }
        public string ActivityTypeName { get; internal set; }
        public string Regarding { get; internal set; }
        public string Details { get; internal set; }
        public string ScheduledBy { get; internal set; }
        public ActivityUser ScheduledFor { get; internal set; }
        public DateTime StartTime { get; internal set; }
        public DateTime EndTime { get; internal set; }
        public ActivityContact[] Contacts { get; internal set; }
        public Dictionary<Guid, ActivityContact> ActivityContacts => Contacts.ToDictionary(c => c.ContactID);
    }

    public class ActivityList : List<Activity> { }

    public enum FirstInstanceRestriction { NotCleared }

    public enum ActivityField { ScheduledFor, ActivityType }

    public class ActivityFieldDescriptor
    {
        public ActivityFieldDescriptor(ActivityField field) { Field = field; }
        public ActivityField Field { get; }
    }

    public interface IActivityFilterCriteria { }

    /// <summary>Compares one activity field (the scheduled-for user id, or the activity type id) with a value.</summary>
    public class ActivityComparisonFilterCriteria : ComparisonFilterCriteria, IActivityFilterCriteria
    {
        public ActivityComparisonFilterCriteria(ActivityFieldDescriptor field, Operation operation, object value)
        {
            Field = field;
            Op = operation;
            Value = value;
        }

        public ActivityFieldDescriptor Field { get; }
        public Operation Op { get; }
        public object Value { get; }
    }

    public class ActivityFilterClause : FilterClause, IActivityFilterCriteria
    {
        public ActivityFilterClause(IActivityFilterCriteria[] criteria, LogicalConnector connector)
        {
            Criteria = criteria;
            Connector = connector;
        }

        public IActivityFilterCriteria[] Criteria { get; }
        public LogicalConnector Connector { get; }
    }

    /// <summary>A new activity; Update() adds it to the database, scheduled for the organizer (else the current user).</summary>
    public class ActivityTemplate
    {
        readonly ActFramework fw;
        internal ActivityTemplate(ActFramework fw) { this.fw = fw; }

        public CalendarDelegateGrantor Organizer { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool IsTimeless { get; set; }
        public string Regarding { get; set; }
        public List<Contact> ActivityContacts { get; } = new List<Contact>();
        public bool IsAlarmed { get; set; }
        public int LeadMinutes { get; set; }
        public ActivityType ActivityType { get; set; }
        public ActivityPriority ActivityPriority { get; set; }
        public Color BannerColor { get; set; }
        public OpportunityList Opportunities { get; set; }
        public Guid ID { get; private set; }

        public void Update()
        {
            var store = fw.Store;
            var owner = Organizer != null ? store.User(Organizer.AccessorId) : null;
            var rec = new StoreActivity
            {
                Id = ID == Guid.Empty ? Guid.NewGuid() : ID,
                Created = DateTime.Now,
                Edited = DateTime.Now,
                Creator = fw.CurrentUser.UserLogOn,
                Manager = fw.CurrentUser.UserLogOn,
                ScheduledBy = fw.CurrentUser.UserLogOn,
                ScheduledFor = owner?.Login ?? fw.CurrentUser.UserLogOn,
                Start = StartTime,
                End = EndTime,
                Timeless = IsTimeless,
                Regarding = Regarding,
                Alarmed = IsAlarmed,
                LeadMinutes = LeadMinutes,
                Type = ActivityType?.Name,
                Priority = ActivityPriority?.Name,
                BannerColor = BannerColor.IsEmpty ? null : ColorTranslator.ToHtml(BannerColor),
                Contacts = ActivityContacts.Select(c => c.ID).ToList(),
                Opportunities = Opportunities?.Select(o => o.ID).ToList() ?? new List<Guid>()
            };
            lock (store)
            {
                store.Activities.RemoveAll(a => a.Id == rec.Id);
                store.Activities.Add(rec);
            }
            store.Save();
            ID = rec.Id;
        }
    }

    public class ActivityManager
    {
        readonly ActFramework fw;
        internal ActivityManager(ActFramework fw) { this.fw = fw; }

        public DateTime MIN_SMALL_DATE_TIME => new DateTime(1900, 1, 1);
        public DateTime MAX_SMALL_DATE_TIME => new DateTime(2079, 6, 6);

        public ActivityType[] GetActivityTypes(bool includeInactive) =>
            fw.Store.ActivityTypes.Where(t => includeInactive || t.Active)
              .Select(t => new ActivityType { ActivityTypeId = t.Id, Name = t.Name }).ToArray();

        /// <summary>The activity type of that name (any case), or null.</summary>
        public ActivityType GetActivityType(string name) =>
            GetActivityTypes(true).FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>The priorities; the database keeps no inactive ones.</summary>
        public ActivityPriority[] GetActivityPriorities(bool includeInactive) =>
            fw.Store.Priorities.Select(p => new ActivityPriority { Name = p }).ToArray();

        public ActivityPriority GetActivityPriority(string name) =>
            GetActivityPriorities(true).FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

        public ActivityTemplate CreateActivity() => new ActivityTemplate(fw);

        /// <summary>The activities that start between the two times and meet every criterion (all of them, or the uncleared ones).</summary>
        public ActivityList GetTaskListItems(SortCriteria[] sort, IActivityFilterCriteria[] criteria, DateTime start, DateTime end,
                                             FirstInstanceRestriction restriction, bool includePrivate)
        {
            var list = new ActivityList();
            list.AddRange(fw.Store.Activities.Where(a => a.Start >= start && a.Start <= end && (restriction != FirstInstanceRestriction.NotCleared || !a.Cleared))
                            .Select(Map).Where(a => (criteria ?? new IActivityFilterCriteria[0]).All(c => Matches(c, a))));
            return list;
        }

        public ActivityList GetTasksByID(SortCriteria[] sort, Guid[] ids)
        {
            var list = new ActivityList();
            list.AddRange(ids.Select(id => fw.Store.Activities.FirstOrDefault(a => a.Id == id)).Where(a => a != null).Select(Map));
            return list;
        }

        public ActivityList GetActivityInstancesByActivityId(Guid[] ids) => GetTasksByID(null, ids);

        bool Matches(IActivityFilterCriteria criteria, Activity activity)
        {
            switch (criteria)
            {
                case ActivityComparisonFilterCriteria c:
                    object actual = c.Field.Field == ActivityField.ScheduledFor ? (object)activity.ScheduledFor.ID : activity.ActivityTypeID;
                    return Equals(actual, c.Value) == (c.Op == ComparisonFilterCriteria.Operation.EqualTo);
                case ActivityFilterClause clause:
                    return clause.Connector == FilterClause.LogicalConnector.And ? clause.Criteria.All(x => Matches(x, activity)) : clause.Criteria.Any(x => Matches(x, activity));
                default:
                    throw new NotSupportedException(criteria?.GetType().Name);
            }
        }

        Activity Map(StoreActivity a)
        {
            var store = fw.Store;
            var type = store.ActivityTypes.FirstOrDefault(t => string.Equals(t.Name, a.Type, StringComparison.OrdinalIgnoreCase));
            var owner = store.User(a.ScheduledFor);
            return new Activity
            {
                ID = a.Id,
                AccessorID = owner?.Id ?? Guid.Empty,
                IsCleared = a.Cleared,
                IsAlarmed = a.Alarmed,
                LeadMinutes = a.LeadMinutes,
                ExternalID = a.ExternalId,
                Location = a.Location,
                IsTimeless = a.Timeless,
                PriorityName = a.Priority,
                ActivityTypeID = type?.Id ?? 0,
                ActivityTypeName = type?.Name ?? a.Type,
                Regarding = a.Regarding,
                Details = a.Details,
                ScheduledBy = a.ScheduledBy,
                ScheduledFor = new ActivityUser { ID = owner?.Id ?? Guid.Empty, Name = a.ScheduledFor },
                StartTime = a.Start,
                EndTime = a.End,
                Contacts = a.Contacts.Select(id => new ActivityContact { ContactID = id, Name = store.NameOf("Contact", store.Find("Contact", id)?.Fields) }).ToArray()
            };
        }
    }
}
