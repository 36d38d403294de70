/*
 * Whether all activity types or only selected ones are included; AllActivityTypes is default.
 */
namespace Norbetec.Config.Enums
{
    public enum ActivityTypesToInclude
    {
        AllActivityTypes,
        SelectedActivityTypes,
    }
       
}    
