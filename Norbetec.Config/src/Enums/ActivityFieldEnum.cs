namespace Norbetec.Config.Enums
{
    public enum ActivityFieldEnum
    {
        /// <summary>
        /// Null is zero, so an unset field defaults here rather than to a real field.
        /// </summary>
        Null,
        ScheduledBy,
        ScheduledFor,	//Activity Owner
        ActivityType,	//Activity Type
        ScheduledContacts, //Participants
        Regarding,		//Subject
        Details,		//Description
        Priority,		//Priority
        StartDate, 		//Activity Date Component
        EndDate,			//Activity Date Component
        StartTime,		//Activity Time Component
        EndTime,
        StartDateTime,
        EndDateTime,
        Location,
    }
}    
