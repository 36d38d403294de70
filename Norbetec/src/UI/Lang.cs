namespace Norbetec.UI
{
    /// <summary>
    /// The notice editor's texts. Their .resx is not in the project: each text follows its name.
    /// </summary>
    internal static class Lang
    {
        internal static string Timer_ReminderAfterMustBeTime => "Please choose when the notice is triggered first.";
        internal static string Activity_Type => "Type";
        internal static string Activity_Day => "Day";
        internal static string Activity_ScheduleWith => "Schedule with";
        internal static string Activity_Subject => "Subject";
        internal static string Question_RemoveDayRule => "Remove the day rule";
        internal static string Question_RemoveActivityRule => "Remove the activity rule?";
        internal static string Noticer_CannotProceed => "Cannot proceed: please choose a record type.";
        internal static string Noticer_CannotProceedNewOnly => "Cannot proceed: please choose a table.";
    }
}
