/*
 * Activity trigger kinds, alarm or specific time; ActivityAlarm is the default zero value.
 */
namespace Norbetec.Config.Enums
{
    public enum ActivityTriggerType
    {
        ActivityAlarm,
        SpecificTime,
    }
}    
