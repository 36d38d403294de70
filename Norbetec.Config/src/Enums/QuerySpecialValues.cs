/*
 * Relative day values for queries; Today is the default zero value.
 */
namespace Norbetec.Config.Enums
{
    public enum QuerySpecialValues
    {
        Today,
        Yesterday,
        Tomorrow,
    }
}    
