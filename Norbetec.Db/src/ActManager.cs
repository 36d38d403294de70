/*
 * Reads data out of the ACT! CRM database through one of two connections, the ACT! SDK framework
 * or a command-line framework object, chosen at login and stored in ActConnectionType. Login sets
 * that mode, and every later method branches on it, so Login must run before the loaders.
 * LoadCustomTables fills CustomTables, and LoadDatabaseFields then builds DatabaseFields from the
 * four built-in entities plus each of those tables. Both load paths map the results into the same
 * GenericCustomTable and GenericField shapes. Activity values are turned into display strings by
 * field name, and rich-text notes are reduced to plain text.
 */
using Act.Framework;
using Act.Framework.ComponentModel;
using Act.Framework.CustomEntities;
using Act.Framework.MutableEntities;
using System;
using System.Collections.Generic;
using AWAI.Framework.Classes;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using AWAI.Framework;
using System.IO;
using Act.Framework.SupplementalFiles;
using DevExpress.XtraRichEdit;
using System.Windows.Forms;
using Norbetec.Config.Enums;
using Norbetec.Db.Api;

namespace Norbetec.Db
{
    public sealed partial class ActManager
    {
        #region Public Methods

        /// <summary>
        /// Returns one activity value as display text, chosen by a field name such as "StartTime"
        /// or "scheduledcontacts".
        /// </summary>
        public string GetActvityFieldValue(string p_field, GenericActivity p_activity)
        {
            // A null activity gives an empty string before the field name is parsed, so an invalid
            // name is not noticed in that case.
            if (p_activity == null)
                return "";

            // Parsing ignores case, so "starttime" selects StartTime; a name that matches no
            // member makes Enum.Parse throw instead of returning "".
            var fieldEnum = (ActivityFieldEnum)Enum.Parse(typeof(ActivityFieldEnum), p_field, true);
            switch (fieldEnum)
            {
                case ActivityFieldEnum.ScheduledBy:
                    return (string)GetActivityScheduledBy(p_activity);
                case ActivityFieldEnum.ScheduledFor:
                    return (string)GetActivityScheduledFor(p_activity);
                case ActivityFieldEnum.ActivityType:
                    return (string)GetActivityTypeName(p_activity);
                case ActivityFieldEnum.ScheduledContacts:
                    // Scheduled contacts come from the activity's ContactLink list and are joined
                    // into one comma-separated string.
                    return FormatContactLinks(p_activity.ContactLink);
                case ActivityFieldEnum.Regarding:
                    return (string)GetActivitySubject(p_activity);
                case ActivityFieldEnum.Details:
                    // Details may hold rich text, so they are reduced to plain text; empty details
                    // come back as null, not "".
                    return StripRichText((string)GetActivityDetails(p_activity));
                case ActivityFieldEnum.Priority:
                    return (string)GetActivityPriorityName(p_activity);
                case ActivityFieldEnum.StartDate:
                    // Start and end values are converted to local time before formatting, so the
                    // text depends on the machine's time zone and culture settings.
                    var startDate = GetActivityStartTime(p_activity).LocalDateTime;
                    return startDate.ToShortDateString();
                case ActivityFieldEnum.EndDate:
                    var endDate = GetActivityEndTime(p_activity).LocalDateTime;
                    return endDate.ToShortDateString();
                case ActivityFieldEnum.StartTime:
                    var startTime = GetActivityStartTime(p_activity).LocalDateTime;
                    return startTime.ToShortTimeString();
                case ActivityFieldEnum.EndTime:
                    var endTime = GetActivityEndTime(p_activity).LocalDateTime;
                    return endTime.ToShortTimeString();
                case ActivityFieldEnum.StartDateTime:
                    var startDateTime = GetActivityStartTime(p_activity).LocalDateTime;
                    return startDateTime.ToString();
                case ActivityFieldEnum.EndDateTime:
                    var endDateTime = GetActivityEndTime(p_activity).LocalDateTime;
                    return endDateTime.ToString();
                case ActivityFieldEnum.Location:
                    return (string)GetActivityLocation(p_activity);
                // Any enum member without a case of its own yields an empty string.
                default:
                    return "";
            }

        }

        /// <summary>
        /// Joins the display names of the linked contacts
        /// </summary>
        /// <param name="p_links"></param>
        /// <returns></returns>
        string FormatContactLinks(List<EntityLink> p_links)
        {
            // Builds the text by concatenation, putting a separator after every name except the
            // last: links A, B and C give "A, B, C", and an empty list gives "".
            string output = "";
            if (p_links == null)
                return "";
            for (int i = 0; i < p_links.Count; i++)
            {
                output += p_links[i].DisplayName;
                if (p_links.Count > 0 && i != p_links.Count - 1)
                    output += ", ";
            }
            return output;
        }

        /// <summary>
        /// Clean rich notes into basic text
        /// </summary>
        /// <param name="p_html"></param>
        /// <returns></returns>
        [STAThread]
        string StripRichText(string p_html)
        {
            string output;
            if (string.IsNullOrEmpty(p_html))
                return null;

            // The input is matched against prefixes read from string resources. The first prefix
            // sends it to the DevExpress document server, the second to a WinForms RichTextBox,
            // and any other text is returned unchanged.
            if (p_html.StartsWith((string)GetStringResource(434)))
            {
                // use doc server to convert html to txt
                using (RichEditDocumentServer wordProcessorServer = new RichEditDocumentServer())
                {
                    // The HTML is appended to a new, empty document, so the Text property holds
                    // only the plain text of this input; the server is disposed after reading.
                    wordProcessorServer.Document.AppendHtmlText(p_html);
                    output = wordProcessorServer.Text;
                }
            }
            else if (p_html.StartsWith((string)GetStringResource(448)))
            {
                // Convert RTF to plain text
                using (System.Windows.Forms.RichTextBox rtBox = new System.Windows.Forms.RichTextBox())
                {
                    // Assigning RTF to the control parses it, and Text then returns the content
                    // without formatting codes.
                    rtBox.Rtf = p_html;
                    output = rtBox.Text;
                }
            }
            else
            {
                output = p_html;
            }
            return output;
        }

        void LoadCustomTables()
        {
            // The list is replaced on every call, so a reload never keeps tables from an earlier
            // connection, and an early return leaves it empty rather than null.
            CustomTables = new List<GenericCustomTable>();

            // Only the Command and Sdk modes load tables; any other mode leaves the list empty.
            if (ActConnectionType == ActConnectionType.Command)
            {
                // Getting all custom tables
                var tables = awaiFramework.GetCustomTables();
                if (tables == null)
                    return;
                // Each table returned by the command-line framework goes through AddCustomTable.
                tables.ForEach(AddCustomTable);
            }
            else if (ActConnectionType == ActConnectionType.Sdk)
            {
                CustomEntityDescriptor[] customEntityDescriptors;
                // In SDK mode each custom sub-entity descriptor becomes a GenericCustomTable
                // holding only its name and display name.
                customEntityDescriptors = (CustomEntityDescriptor[])GetCustomSubEntities(ActFwk.CustomEntities);
                if (customEntityDescriptors == null)
                    return;
                for (int i = 0; i < customEntityDescriptors.Length; i++)
                {
                    var r = customEntityDescriptors[i];

                    // Creating a generic custom table
                    var customTable = new GenericCustomTable();
                    SetTableName(customTable, GetDescriptorName(r));
                    SetDisplayName(customTable, GetDescriptorDisplayName(r));

                    // adding to list
                    CustomTables.Add(customTable);
                }
            }
        }

        /// <summary>
        /// Get fields for a given entity name
        /// Necessary to pass in the UPPER case table name
        /// </summary>
        /// <param name="entityName"></param>
        /// <returns></returns>
        List<GenericField> GetEntityFields(string entityName)
        {
            // getting entity name in all uppercase
            // to match the command-line fwk dict
            entityName = entityName.ToUpper();

            // instancing fields to return
            List<GenericField> fields = new List<GenericField>();

            // SDK Get Fields
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                // Getting ACT! fields
                MutableEntityFieldDescriptor[] mutableEntityFieldDescriptors = null;
                // The four built-in entity names read their field descriptors from the matching
                // SDK collection. Any other name is treated as a custom entity and looked up by
                // name through the custom-entity manager.
                if (entityName.ToUpper() == "CONTACT")
                {
                    mutableEntityFieldDescriptors = ActFwk.Contacts.GetMutableEntityFieldDescriptors();
                }
                else if (entityName.ToUpper() == "COMPANY")
                {
                    mutableEntityFieldDescriptors = ActFwk.Companies.GetMutableEntityFieldDescriptors();
                }
                else if (entityName.ToUpper() == "GROUP")
                {
                    mutableEntityFieldDescriptors = ActFwk.Groups.GetMutableEntityFieldDescriptors();
                }
                else if (entityName.ToUpper() == "OPPORTUNITY")
                {
                    mutableEntityFieldDescriptors = ActFwk.Opportunities.GetMutableEntityFieldDescriptors();
                }
                else
                {
                    var ed = ActFwk.CustomEntities.GetEntityDescriptor(entityName);
                    mutableEntityFieldDescriptors = ActFwk.CustomEntities.GetSubEntityManager<CustomSubEntity>(ed).GetMutableEntityFieldDescriptors();
                }
                
                // List and list-linked fields are skipped, so neither connection mode ever returns
                // them.
                foreach (var item in mutableEntityFieldDescriptors)
                {
                    // continue if it's a list or a list linked field
                    if (item.ACTFieldType.ToString().ToLower() == "list")
                        continue;
                    if (item.ACTFieldType.ToString().ToLower() == "listlinked")
                        continue;

                    // Getting generic fields
                    GenericField genericField = new GenericField()
                    {
                        Name = item.Name,
                        FieldAlias = item.Alias,
                        FieldDisplayName = item.DisplayName,
                        FieldType = ParseEnum<GenericFieldType>(item.ACTFieldType.ToString()),
                        IsReadOnly = item.IsReadOnly
                    };

                    // Fields without a picklist get Guid.Empty as their PicklistId.
                    Act.Framework.PickLists.PickList picklist = ActFwk.PickLists.GetPickList(item);
                    genericField.PicklistId = picklist?.ID ?? Guid.Empty;

                    // Adding to list
                    fields.Add(genericField);
                }
            }

            // Command-Line Get Fields
            else if (ActConnectionType == ActConnectionType.Command)
            {
                // Getting ACT! fields
                var actFields = awaiFramework.GetFields(entityName);

                // recording fields for export and generating the output
                foreach (var field in actFields)
                {
                    // checking only for valid fields
                    if (field.Type.ToLower() == "list")
                        continue;
                    // This path applies the same skip rules as the SDK path; only this path fills
                    // IsCustom from the source field.
                    if (field.Type.ToLower() == "listlinked")
                        continue;

                    // Getting generic fields
                    fields.Add(new GenericField()
                    {
                        Name = field.Name,
                        FieldAlias = field.AliasName,
                        FieldDisplayName = field.DisplayName,
                        FieldType = ParseEnum<GenericFieldType>(field.Type),
                        PicklistId = field.PickList?.ID ?? Guid.Empty,
                        IsReadOnly = field.IsReadOnly,
                        IsCustom = field.IsCustom
                    });
                }
            }

            // When the connection mode is neither Sdk nor Command, the list comes back empty.
            return fields;
        }

        /// <summary>
        /// Gets all field names in all database entities
        /// </summary>
        void LoadDatabaseFields()
        {
            // Keys are upper case, matching the casing GetEntityFields expects; lookups ignore
            // case.
            DatabaseFields = new Dictionary<string, List<GenericField>>(StringComparer.OrdinalIgnoreCase)
            {
                { "CONTACT", GetEntityFields("CONTACT") },
                { "COMPANY", GetEntityFields("COMPANY") },
                { "GROUP", GetEntityFields("GROUP") },
                { "OPPORTUNITY", GetEntityFields("OPPORTUNITY") },
            };

            // Check that we have custom fields available
            // Add them in each table
            if (CustomTables != null)
            {
                // Custom tables join the dictionary only if LoadCustomTables has already run.
                // Because keys ignore case, a custom table whose name matches a built-in entity or
                // another table makes Add throw.
                foreach (var tb in CustomTables)
                {
                    DatabaseFields.Add(tb.TableName.ToUpper(), GetEntityFields(tb.TableName.ToUpper()));
                }
            }
        }

        /// <summary>
        /// Generic method to parse either the
        /// enum name or value into respective
        /// enum option.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="p_value"></param>
        /// <returns></returns>
        public static T ParseEnum<T>(string p_value)
            where T : struct, Enum
        {
            // The generic constraint already limits T to enum types; this check repeats that rule
            // at run time.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type.");
            }

            // TryParse ignores case and accepts either a member name or a numeric string; "list"
            // and "LIST" parse to the same member.
            if (!Enum.TryParse(p_value, true, out T result))
            {
                // The error message starts with a string resource, followed by the rejected value
                // and the enum type name.
                throw new ArgumentException(Lookup.Strings2.Get(576) + p_value + " does not match any " + typeof(T).Name);
            }
            return result;
        }

        /// <summary>
        /// Login to ACT with provided credentials
        /// </summary>
        /// <param name="p_location"></param>
        /// <param name="p_database"></param>
        /// <param name="p_user"></param>
        /// <param name="p_password"></param>
        /// <returns></returns>
        public bool Login(string p_location, string p_database, string p_user, string p_password, ActConnectionType p_connectionType)
        {
            // The flag is cleared first, so an SDK logon that throws leaves IsLoggedIn false.
            IsLoggedIn = false; // reset before login
            // The connection type is stored before anything else because every other method
            // branches on it.
            ActConnectionType = p_connectionType;// need to set/reset the cnx
            ActConnectionType cnx = ActConnectionType;
            // An SDK connection is identified by its location, a command-line connection by its
            // database name.
            CurrentDatabase = cnx == ActConnectionType.Sdk ? p_location : p_database;

            // Command-line connection
            if (cnx == ActConnectionType.Command)
            {
                // Each command-line login creates a new framework object, which replaces the one
                // kept from any earlier login.
                awaiFramework = new AWAIFramework(p_location, p_database, p_user, p_password, null);
                // The flag follows the result of TryLogIn, so wrong credentials leave it false.
                IsLoggedIn = TryLogIn(awaiFramework);
            }

            // Try to login to SDK if
            // the connection type is indeed Sdk
            else if (cnx == ActConnectionType.Sdk)
            {
                // Log-In
                try
                {
                    // Only LockedDatabaseException is translated; any other logon exception
                    // reaches the caller unchanged.
                    LogOn(ActFwk, p_location, p_user, p_password);
                    IsLoggedIn = true;
                }
                catch (LockedDatabaseException)
                {
                    // The locked-database case becomes a plain Exception carrying the
                    // locked-database message, and the SDK exception itself is not passed on.
                    throw new Exception((string)GetDatabaseLockedMessage());
                }
            }

            return IsLoggedIn;
        }

        public string GetTemplatesFolder()
        {
            // create the path to the
            // ACT's document templates
            string filePath = "";

            if (ActConnectionType == ActConnectionType.Sdk)
            {
                // In SDK mode the path is the workgroup's letter-template folder from the
                // supplemental file manager.
                filePath = (string)GetTypePath(GetWorkgroup(ActFwk.SupplementalFileManager), SupplementalType.LetterTemplate, true);
                // A trailing backslash is added when missing, so callers can append a file name:
                // "C:\Templates" becomes "C:\Templates\".
                var subString = filePath.Substring(filePath.Length - 1, 1);
                if (subString != @"\")
                    filePath += @"\";
                return filePath;
            }

            // Every non-SDK mode uses a DocumentTemplates folder in the user's Documents folder,
            // and the returned path already ends with a backslash.
            filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"DocumentTemplates\");

            // The folder is created on first use, so callers can rely on it existing.
            if (!Directory.Exists(filePath))
                Directory.CreateDirectory(filePath);

            return filePath;
        }

        #endregion

    }
}
