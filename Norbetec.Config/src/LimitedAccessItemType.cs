/*
 * Limited-access entries are either a user or a team; User is default.
 */
namespace Norbetec.Config
{
    public enum LimitedAccessItemType
    {
        User,
        Team,
    }
}    
