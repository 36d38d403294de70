/*
 * Whether all users or only selected ones are included; AllUsers is default.
 */
namespace Norbetec.Config.Enums
{
    public enum ActivityUsersToInclude
    {
        AllUsers,
        SelectedUsers,
    }
}    
