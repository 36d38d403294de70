/*
 * Kinds of trigger; None is zero, so an unset value means no trigger.
 */
namespace Norbetec.Config.Enums
{
    public enum TriggerType
    {
        None,
        DateField,
        DayOfWeek,
        DateOfMonth,
        FieldChange,
    }
}    
