// Stand-in for the Act! web-API client: the records and lists that the web API sends and receives.
// They are detached copies: changes reach the database only through the client's Update*/Save/Insert calls.
using System;
using System.Collections.Generic;

namespace AWAI.Framework.Classes
{
    public class EntityBase
    {
        internal string Table;
        internal Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public Guid ID { get; set; }
        public Guid Id { get => ID; set => ID = value; }
        public DateTimeOffset Created { get; set; }
        public DateTimeOffset Edited { get; set; }
        public string RecordOwner { get; set; }
        public string RecordManager { get; set; }
    }

    public class SubLinkedEntityBase : EntityBase
    {
        public List<ContactLink> Contacts { get; set; }
    }

    public class Contact : EntityBase
    {
        public string Email { get; set; }
    }

    public class Opportunity : SubLinkedEntityBase { }

    public class CustomEntity : SubLinkedEntityBase { }

    public class ContactLink
    {
        public Guid ID { get; set; }
        public Guid Id { get => ID; set => ID = value; }
        public string DisplayName { get; set; }
    }

    public class OpportunityLink
    {
        public Guid Id { get; set; }
        public string DisplayName { get; set; }
    }

    public class Activity : SubLinkedEntityBase
    {
        public Guid AccessorId { get; set; }
        public bool IsCleared { get; set; }
        public bool IsAlarmed { get; set; }
        public int LeadMinutes { get; set; }
        public string AlarmDue { get; set; }
        public string ExternalId { get; set; }
        public string Location { get; set; }
        public bool IsTimeless { get; set; }
        public string ActivityPriorityName { get; set; }
        public int ActivityTypeId { get; set; }
        public string ActivityTypeName { get; set; }
        public string ActivityTypeDescription { get; set; }
        public string Subject { get; set; }
        public string Details { get; set; }
        public Guid ScheduledById { get; set; }
        public string ScheduledBy { get; set; }
        public string ScheduledFor { get; set; }
        public Guid ScheduledForId { get; set; }
        public Guid ScheduledForID { get => ScheduledForId; set => ScheduledForId = value; }
        public DateTimeOffset StartTime { get; set; }
        public DateTimeOffset EndTime { get; set; }
        public List<OpportunityLink> Opportunities { get; set; }
    }

    public class History : SubLinkedEntityBase
    {
        public int HistoryTypeID { get; set; }
        public HistoryType HistoryType { get; set; }
        public DateTimeOffset StartTime { get; set; }
        public DateTimeOffset EndTime { get; set; }
        public string Regarding { get; set; }
        public string Details { get; set; }
        public string Duration { get; set; }
        public Guid ManagerID { get; set; }
    }

    public class HistoryType
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
    }

    public class User
    {
        public Guid ID { get; set; }
        public Guid UserId => ID;
        public string UserLogOn { get; set; }
        public string LogInName => UserLogOn;
        public string Username => UserLogOn;
        /// <summary>Id of the user's own contact record.</summary>
        public Guid Recordid { get; set; }
        public string DisplayName { get; set; }
        public string Status { get; set; }
        public DateTimeOffset LastLogOnDate { get; set; }
        public string Email { get; set; }
    }

    public class Team
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A field of a table's schema; Type is the Act! field type name.</summary>
    public class Field
    {
        public string Name { get; set; }
        public string AliasName { get; set; }
        public string DisplayName { get; set; }
        public string Type { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsCustom { get; set; }
        public FieldPickList PickList { get; set; }
    }

    public class FieldPickList
    {
        public Guid ID { get; set; }
    }

    public class PickListValue
    {
        public string Value { get; set; }
    }
}

namespace AWAI.Framework.Classes.Activities
{
    public class ActivityType
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
    }

    public class Priority
    {
        public string Name { get; set; }
    }
}

namespace AWAI.Framework.Classes.Groups
{
    public class Group : Classes.EntityBase { }
}

namespace AWAI.Framework.Classes.Companies
{
    public class Company : Classes.EntityBase { }
}

namespace AWAI.Framework.Classes.CustomEntities
{
    public class CustomTable
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
    }
}

namespace AWAI.Framework.Classes.Accessors
{
    /// <summary>A user or team that may see a record; Type is "User" or "Team".</summary>
    public class Accessor
    {
        public Guid Id { get; set; }
        public string Type { get; set; }
    }

    /// <summary>Who may see a record: Type "Public", "Private" (record manager only) or "Shared" (the accessors).</summary>
    public class AccessLevel
    {
        public string Type { get; set; }
        public List<Accessor> Accessors { get; set; }
    }
}

namespace AWAI.Framework.Enums
{
    /// <summary>How history details are sent.</summary>
    public enum HistoryFormat { Text, Html }
}
