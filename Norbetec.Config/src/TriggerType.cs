/*
 * Lists date- and field-based trigger kinds; None is 0, the default.
 */
using System;

namespace Norbetec.Config
{
    [Serializable]
    public enum TriggerType
    {
        None = 0,
        DateField = 1,
        DayOfWeek = 2,
        DateOfMonth = 3,
        FieldChange = 4
    }
}
