/*
 * Holds one scheduled activity as plain data: its identity, alarm settings, who scheduled it and
 * for whom, linked entities, and start and end times. The only logic is in the constructor, which
 * gives ContactLink an empty list, and in ToString, which shows the Subject.
 */
using Norbetec.Db.Api;
using Norbetec.Db.Enums;
using System;
using System.Collections.Generic;

namespace Norbetec.Db.Entities
{
    ///<summary>
    ///Represents a generic GroupActivity, which often corresponds to an generic 
    ///interaction with other user account, contact, knowledgegroup, etc.
    ///</summary>
    public class GenericActivity
    {
        public Guid Id { get; set; }
        public Guid AccessorID { get; set; }
        public bool IsCleared { get; set; }
        public bool IsAlarmCreated { get; set; }
        public bool IsAlarmed { get; set; }
        public int LeadMinutes { get; set; }
        public string AlarmDue { get; set; }
        public string ExternalID { get; set; }
        public string Location { get; set; }
        public bool IsTimeless { get; set; }
        public string ActivityPriorityName { get; set; }
        public int ActivityTypeId { get; set; }
        public string ActivityTypeName { get; set; }
        public string Subject { get; set; }
        public Guid ScheduledByID { get; set; }
        public string ScheduledBy { get; set; }
        public string ScheduledFor { get; set; }
        public Guid ScheduledForId { get; set; }
        public List<EntityLink> ContactLink { get; set; }
        public string Details { get; set; }
        public DateTimeOffset EndTime { get; set; }
        public DateTimeOffset StartTime { get; set; }

        public GenericActivity()
        {
            // Starting with an empty list lets callers add links or loop over ContactLink straight
            // after construction, though the setter can still assign null.
            ContactLink = new List<EntityLink>();
        }

        public override string ToString()
        {
            // Returns null instead of throwing when Subject is unset.
            return Subject?.ToString();
        }
    }
}
