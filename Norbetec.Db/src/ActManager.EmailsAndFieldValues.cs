/*
 * Looks up e-mail addresses and contact records and writes string field values onto records, for
 * both connection kinds: the Act! SDK framework (ActFwk) and the AWAI framework (awaiFramework).
 * Each public method branches on ActConnectionType and falls back to an empty string or a new,
 * empty GenericEntity when the type is neither. Writing goes in two steps. ApplySdkFieldUpdates
 * picks a record and a field descriptor for each notice action and resolves relative date words,
 * then hands the string to SetMutableFieldValue, which converts it to the field's data type.
 * AssignFieldValue does the same conversion for AWAI entities, and both setters log conversion
 * failures and swallow them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Act.Framework.CustomEntities;
using Act.Framework.Database;
using Act.Shared.Collections;
using Act.Framework.MutableEntities;
using AWAI.Framework.Classes;
using KQC.Logging;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Db.Helpers;
using Norbetec.Config;
using Norbetec.Localization;

namespace Norbetec.Db
{
    public sealed partial class ActManager
    {
        #region Public methods

        /// <summary>
        /// Gets recordmanager emailaddress by recordmanager name
        /// </summary>
        ///<param name="rmName">recordmanagername</param>
        ///<returns>email address of recordmanager</returns>>
        public string GetRecordManagerEmail(string rmName)
        {
            // The two branches treat an unknown name differently: SDK returns an empty string,
            // while AWAI throws.
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                // Matches on the user's Login, which is case-sensitive, and takes the first match.
                // The address comes from the user's linked contact record.
                var rm = ActFwk.Users.GetUsers().FirstOrDefault(u => u.Login == rmName);
                if (rm == null || rm.Contact.Email == null)
                    return "";
                return rm.Contact.Email;
            }

            if (ActConnectionType == ActConnectionType.Awai)
            {
                // AWAI users are matched on Username, and the address is read from the contact
                // whose id is the user's Recordid.
                var user = awaiFramework.GetUsers().FirstOrDefault(u => u.Username == rmName);

                if (user == null)
                    throw new Exception("Could not find record manager " + rmName);

                AWAI.Framework.Classes.Contact contact = awaiFramework.GetContactById(user.Recordid);
                // A null or empty address both yield "", so callers only have to test for an empty
                // string.
                if (string.IsNullOrEmpty(contact.Email))
                    return "";
                return contact.Email;
            }

            return "";
        }

        public string GetEmailById(Guid id)
        {
            // Enumerable.First throws InvalidOperationException when no user has this id, so an
            // unknown id is an error here, not an empty result.
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                // The id is a user's; the address is that of the user's own contact record.
                var emailContact = ActFwk.Users.Users.First(u => u.ID == id).Contact;
                return emailContact.Email;
            }
            if (ActConnectionType == ActConnectionType.Awai)
                return awaiFramework.GetUserById(id).Email;
            return "";
        }

        /// <summary>
        /// Gets a contact entity with custom fields.
        /// </summary>
        /// <param name="contactId">The contact's ID.</param>
        /// <param name="setProperties">The custom properties to be loaded.</param>
        /// <returns>A contact entity with custom field values set.</returns>
        public GenericEntity GetContactById(Guid contactId, List<string> setProperties = null)
        {
            // Returned only when the connection type is neither SDK nor AWAI. Both real branches
            // can return null through FirstOrDefault when no contact is found.
            var entity = new GenericEntity();

            if (ActConnectionType == ActConnectionType.Sdk)
            {
                // An empty SortCriteria array requests no ordering. The single id yields at most
                // one contact, and the shared converter turns it into a GenericEntity.
                var contactList = ActFwk.Contacts.GetContactsByID(new SortCriteria[] { }, contactId);
                return ConvertEntityList(contactList, Norbetec.Config.Enums.RecordType.Contact, TableName.CONTACT, setProperties).FirstOrDefault();
            }
            else if (ActConnectionType == ActConnectionType.Awai)
            {
                // AWAI loads by id through the shared loader and passes the same record type,
                // table and property list, so the two paths fill the same shape of entity.
                return LoadGenericEntities(new List<Guid> { contactId }, Norbetec.Config.Enums.RecordType.Contact, TableName.CONTACT, setProperties).FirstOrDefault();
            }
            return entity;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Assigns a field value for an AWAI Framework entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="fieldDefinition">The field definition.</param>
        /// <param name="fieldValue">The field value.</param>
        private void AssignFieldValue(EntityBase entity, GenericField fieldDefinition, string fieldValue)
        {
            // Any parse or set failure is logged and swallowed, so the field keeps its old value
            // and the caller carries on.
            try
            {
                Log.LogDebug(LocalizableStrings.FileActManager, LocalizableStrings.SettingAwaiField + fieldDefinition.FieldDisplayName);

                int intResult;
                decimal decimalResult;
                DateTime datetimeResult;
                switch (fieldDefinition.FieldType)
                {
                    case GenericFieldType.Character:
                    case GenericFieldType.Uppercase:
                    case GenericFieldType.Lowercase:
                    case GenericFieldType.InitialCaps:
                    case GenericFieldType.Email:
                    case GenericFieldType.Phone:
                    case GenericFieldType.Url:
                    case GenericFieldType.Memo:
                        // Text-like types are passed through unchanged, with no casing or format
                        // checks here.
                        awaiFramework.SetFieldValue(entity, fieldDefinition.Name, fieldValue);
                        break;
                    case GenericFieldType.AnnualEvent:
                    case GenericFieldType.Date:
                    case GenericFieldType.DateTime:
                    case GenericFieldType.Time:
                        // Parsing uses the current culture. A value that is not a date throws and
                        // only ends up in the log.
                        datetimeResult = DateTime.Parse(fieldValue);
                        awaiFramework.SetFieldValue(entity, fieldDefinition.Name, datetimeResult);
                        break;
                    case GenericFieldType.Currency:
                    case GenericFieldType.Decimal:
                        // Convert.ToDecimal returns 0 for a null string, so a null value writes
                        // zero. Text such as "abc" throws FormatException and is only logged.
                        decimalResult = Convert.ToDecimal(fieldValue);
                        awaiFramework.SetFieldValue(entity, fieldDefinition.Name, decimalResult);
                        break;
                    case GenericFieldType.Number:
                        // Convert.ToInt32 also returns 0 for null. A decimal string such as "2.5"
                        // throws rather than rounding.
                        intResult = Convert.ToInt32(fieldValue);
                        awaiFramework.SetFieldValue(entity, fieldDefinition.Name, intResult);
                        break;
                    case GenericFieldType.YesNo:
                        // "true" and "checked" match in any case, while the localized true value
                        // must match exactly. For example, "TRUE" gives true and "yes" gives
                        // false. A null value throws on ToLower and is only logged.
                        if (fieldValue.ToLower() == "true" || fieldValue.ToLower() == "checked" || fieldValue == LocalizableStrings.BoolTrueValue)
                            awaiFramework.SetFieldValue(entity, fieldDefinition.Name, true);
                        else
                            awaiFramework.SetFieldValue(entity, fieldDefinition.Name, false);
                        break;
                    default:
                        // Field types not listed above are skipped without writing or logging.
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.LogError(LocalizableStrings.FileActManager, LocalizableStrings.ErrorSettingAwaiEntity + ex.Message, LogLevel.High);
            }
        }

        /// <summary>
        /// Applies the field update actions of a notice to the Act! SDK record of an entity.
        /// </summary>
        /// <param name="noticeOptions">The notice options holding the field update actions.</param>
        /// <param name="entity">The contact whose record is changed.</param>
        /// <param name="secondaryEntity">The opportunity whose record is changed.</param>
        /// <param name="tertiaryEntity">The custom record whose record is changed.</param>
        private void ApplySdkFieldUpdates(NoticeOptions noticeOptions, GenericEntity entity, GenericEntity secondaryEntity, GenericEntity tertiaryEntity)
        {
            Log.LogDebug(LocalizableStrings.FileActManager, LocalizableStrings.ApplyingFieldUpdates);

            // Actions run in order. Each one fetches its record afresh and saves it on its own, so
            // two actions on one contact mean two fetches and two updates.
            foreach (var fieldUpdate in noticeOptions.FieldUpdateActions)
            {
                MutableEntity mutableEntity = null;
                Log.LogDebug(LocalizableStrings.FileActManager, LocalizableStrings.UpdatingField + fieldUpdate.FieldName);
                MutableEntityFieldDescriptor fieldDefinition = null;

                // The lowered type is compared with the localized names as they stand. A match
                // therefore needs those names to be lower case.
                var recordType = fieldUpdate.RecordType.ToLower();
                if (recordType == LocalizableStrings.RecordTypeContact)
                {
                    // The contact, opportunity and custom-entity branches each use their own field
                    // lookup, because the descriptors live in different tables.
                    fieldDefinition = FindContactField(fieldUpdate.FieldName);
                    // The contact, opportunity and custom entity lookups each index [0] with no
                    // count check. An Id with no matching record throws here, outside any try,
                    // and stops the remaining field updates.
                    mutableEntity = ActFwk.Contacts.GetContactsByID(new SortCriteria[] { }, entity.Id)[0];
                }
                else if (recordType == LocalizableStrings.RecordTypeOpportunity)
                {
                    fieldDefinition = FindMutableField(fieldUpdate.FieldName);
                    mutableEntity = ActFwk.Opportunities.GetOpportunitiesByID(new SortCriteria[] { }, secondaryEntity.Id)[0];
                }
                else if (recordType == LocalizableStrings.RecordTypeCustomEntity || recordType == LocalizableStrings.RecordTypeSubEntity)
                {
                    // Custom and sub-entity records both use the notice's TableName. That name
                    // picks both the field and the entity descriptor, and the record comes from
                    // tertiaryEntity.
                    fieldDefinition = FindCustomEntityField(noticeOptions.TableName, fieldUpdate.FieldName);
                    var descriptor = ActFwk.CustomEntities.GetCustomEntityDescriptor(noticeOptions.TableName);
                    mutableEntity = ActFwk.CustomEntities.GetSubEntityManager<CustomSubEntity>(descriptor).GetCustomEntitiesByID(new SortCriteria[] { }, tertiaryEntity.Id)[0];
                }

                // The AnnualEvent, Date, DateTime and Time types get the yesterday/today/tomorrow
                // words turned into real dates. The converted date string is written, and
                // fieldUpdate keeps the word for later records and runs.
                var newValue = fieldUpdate.Value;
                // The check reads the descriptor's data type, so the date words are only swapped
                // in for date-like fields. In a text field, "today" is written literally.
                if (fieldDefinition.DataType == FieldDataType.AnnualEvent || fieldDefinition.DataType == FieldDataType.Date || fieldDefinition.DataType == FieldDataType.DateTime || fieldDefinition.DataType == FieldDataType.Time)
                {
                    // For example, if it is 3:15 PM on some day, "yesterday" becomes the previous
                    // day at 3:15 PM. The time of day is kept, not zeroed.
                    if (fieldUpdate.Value.ToLower() == LocalizableStrings.Yesterday)
                        newValue = DateTime.Now.Subtract(TimeSpan.FromDays(1d)).ToString();
                    else if (fieldUpdate.Value.ToLower() == LocalizableStrings.Today)
                        newValue = DateTime.Now.ToString();
                    else if (fieldUpdate.Value.ToLower() == LocalizableStrings.Tomorrow)
                        newValue = DateTime.Now.Add(TimeSpan.FromDays(1d)).ToString();
                }

                // SetMutableFieldValue swallows conversion errors. In that case the record is
                // still updated below, with the field unchanged.
                SetMutableFieldValue(mutableEntity, fieldDefinition, newValue);
                // Update saves this record before the next action starts, so an exception in a
                // later action does not undo earlier saves.
                mutableEntity.Update();
            }
        }

        /// <summary>
        /// Assigns a field value for an Act! SDK entity.
        /// </summary>
        /// <param name="entity">The entity that we are changing.</param>
        /// <param name="fieldDefinition">The field descriptor.</param>
        /// <param name="fieldValue">The field value.</param>
        private void SetMutableFieldValue(MutableEntity entity, MutableEntityFieldDescriptor fieldDefinition, string fieldValue)
        {
            try
            {
                Log.LogDebug(LocalizableStrings.FileActManager, LocalizableStrings.SettingField + fieldDefinition.DisplayName);

                // The same conversion rules as AssignFieldValue apply, keyed on the SDK's
                // FieldDataType instead of GenericFieldType.
                switch (fieldDefinition.DataType)
                {
                    case FieldDataType.AnnualEvent:
                    case FieldDataType.Date:
                    case FieldDataType.DateTime:
                    case FieldDataType.Time:
                        // This parses with the current culture, which is the one
                        // ApplySdkFieldUpdates used to format the converted words.
                        var t = DateTime.Parse(fieldValue);
                        fieldDefinition.SetValue(entity, t);
                        break;
                    case FieldDataType.Currency:
                    case FieldDataType.Decimal:
                        // A null value gives 0 here as well. Text that is not a number throws and
                        // ends in the catch below.
                        var m = Convert.ToDecimal(fieldValue);
                        fieldDefinition.SetValue(entity, m);
                        break;
                    case FieldDataType.Character:
                    case FieldDataType.Email:
                    case FieldDataType.InitialCaps:
                    case FieldDataType.Lowercase:
                    case FieldDataType.Memo:
                    case FieldDataType.Phone:
                    case FieldDataType.Uppercase:
                    case FieldDataType.Url:
                        // Strings go in unconverted. Any casing implied by the type, such as
                        // Uppercase, is not applied here.
                        fieldDefinition.SetValue(entity, fieldValue);
                        break;
                    case FieldDataType.Number:
                        // Only whole numbers parse. Overflow beyond Int32 throws
                        // OverflowException, which is also caught.
                        var i = Convert.ToInt32(fieldValue);
                        fieldDefinition.SetValue(entity, i);
                        break;
                    case FieldDataType.YesNo:
                        // The true-word rules match AssignFieldValue, so "checked" in any case or
                        // the exact localized true value sets true, and anything else sets false.
                        if (fieldValue.ToLower() == "true" || fieldValue.ToLower() == "checked" || fieldValue == LocalizableStrings.BoolTrueValue)
                            fieldDefinition.SetValue(entity, true);
                        else
                            fieldDefinition.SetValue(entity, false);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Unlike the AWAI setter, this log line adds the exception source and stack trace,
                // joined by the localized separator.
                Log.LogError(LocalizableStrings.FileActManager, LocalizableStrings.ErrorGettingFieldDescriptor + ex.Message + LocalizableStrings.ErrorDetailSeparator + ex.Source + LocalizableStrings.ErrorDetailSeparator + ex.StackTrace, LogLevel.High);
            }
        }

        #endregion
    }
}
