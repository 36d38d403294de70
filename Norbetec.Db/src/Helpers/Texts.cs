using KQC.Logging;

namespace Norbetec.Db
{
    /// <summary>
    /// Texts of the Act! access code (log lines, table labels); each value follows its key.
    /// </summary>
    internal static class Resources
    {
        internal const string WinActDb_AppendActivities_ = "AppendActivities: ";
        internal const string errorCouldNotAppendActivity = "Could not append activity: ";
        internal const string WinActDb_SendMail_Error_finding_email_address__ = "SendMail: Error finding email address: ";
        internal const string WinActDb_UpdateActFields_Updating_ACT__fields_ = "UpdateActFields: Updating ACT! fields";
        internal const string WinActDb_UpdateActFields_ = "UpdateActFields: ";

        internal static class Translations
        {
            internal const string Type_All = "All";
            internal const string Type_Contact = "Contact";
            internal const string Type_Opportunity = "Opportunity";
        }
    }

    /// <summary>
    /// Texts of the SDK field updates; the record types and date words are compared with the
    /// lower-cased values a field-update action holds.
    /// </summary>
    internal static class LocalizableStrings
    {
        internal const string FileActManager = "ActManager";
        internal const string SettingAwaiField = "Setting field: ";
        internal const string SettingField = "Setting field: ";
        internal const string ErrorSettingAwaiEntity = "Error setting field: ";
        internal const string ErrorGettingFieldDescriptor = "Error getting field descriptor: ";
        internal const string ErrorDetailSeparator = " | ";
        internal const string ApplyingFieldUpdates = "Applying field updates";
        internal const string UpdatingField = "Updating field: ";
        internal const string BoolTrueValue = "Yes";
        internal const string RecordTypeContact = "contact";
        internal const string RecordTypeOpportunity = "opportunity";
        internal const string RecordTypeCustomEntity = "customentity";
        internal const string RecordTypeSubEntity = "subentity";
        internal const string Yesterday = "<<yesterday>>";
        internal const string Today = "<<today>>";
        internal const string Tomorrow = "<<tomorrow>>";
    }

    /// <summary>
    /// Localized message by key; with no translation table the key itself is the text.
    /// </summary>
    internal sealed class LocalizationLookup
    {
        internal static readonly LocalizationLookup Instance = new LocalizationLookup();

        internal string GetString(string key)
        {
            return key;
        }
    }

    /// <summary>
    /// Text forms of the values the web API sends.
    /// </summary>
    internal static class FormatsRegisterService
    {
        /// <summary>
        /// A date and time in OData form, e.g. 2024-05-10T22:00:00Z.
        /// </summary>
        internal const string DatePattern = "yyyy-MM-dd'T'HH:mm:ssK";
    }

    /// <summary>
    /// Log calls that name their source file; they write to the program's log.
    /// </summary>
    internal static class Log
    {
        internal static void LogDebug(string source, string text)
        {
            Logger.Instance.Log(source + ": " + text);
        }

        internal static void LogError(string source, string text, LogLevel level)
        {
            Logger.Instance.Log(source + ": " + text, level);
        }
    }
}
