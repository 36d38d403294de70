/*
 * Recipient choices for activity emails; ScheduledUser is the default zero value.
 */
namespace Norbetec.Config.Enums
{
    public enum ActivitySendEmailTo
    {
        ScheduledUser,
        AllAssociatedContacts,
        UserAndContacts
    }
}    
