/*
 * Two-way choice of before or after; Before is the default zero value.
 */
namespace Norbetec.Config.Enums
{
    public enum BeforeOrAfter
    {
        Before,
        After,
    }
}    
