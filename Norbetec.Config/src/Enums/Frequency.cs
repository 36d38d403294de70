namespace Norbetec.Config.Enums
{
    /// <summary>
    /// Daily is zero and is the default schedule when none is set.
    /// </summary>
    public enum Frequency
    {
        Daily,
        Weekly,
        Monthly,
        Annually,
        Both,          // days of the month and days of the week
    }
}    
