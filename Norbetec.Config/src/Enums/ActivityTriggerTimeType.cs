/*
 * Time units for activity triggers; Minutes is the default zero value.
 */
namespace Norbetec.Config.Enums
{
    public enum ActivityTriggerTimeType
    {
        Minutes,
        Hours,
        Days,
    }
}    
