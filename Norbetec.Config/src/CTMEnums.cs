/*
 * Declares seven enums for activity trigger kind and timing, activity type and user filters, email
 * recipients and email service. Each member has an explicit integer value, so reordering members
 * does not change their numbers.
 */
namespace Norbetec.Config
{
    public enum ActivityTriggerType
    {
        ActivityAlarm = 0,
        SpecificTime = 1,
    }

    public enum ActivityTriggerTimeType
    {
        Minutes = 0,
        Hours = 1,
        Days = 2
    }

    public enum BeforeOrAfter
    {
        Before = 0,
        After = 1
    }

    public enum ActivityTypesToInclude
    {
        AllActivityTypes = 0,
        SelectedActivityTypes = 1
    }

    public enum ActivityUsersToInclude
    {
        AllUsers = 0,
        SelectedUsers = 1
    }

    public enum ActivitySendEmailTo
    {
        ScheduledUser = 0,
        AllAssociatedContacts = 1,
        /// <summary>
        /// UserAndContacts is its own value 2, not the bitwise union of 0 and 1, since this enum is
        /// not marked as flags.
        /// </summary>
        UserAndContacts = 2

    }

    public enum EmailType
    {
        SMTP = 0,
        Office365 = 1,
        Google = 2
    }
}
