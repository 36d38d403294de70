/*
 * Builds lists of tables, fields, history and activity types, priorities, users, teams, picklist
 * values and record ids from an Act database, and turns loaded records into GenericEntity objects.
 * Most methods branch on ActConnectionType: the Sdk path calls ActFwk directly, and the WebService
 * path goes through awaiFramework. Field lookups all read the shared DatabaseFields map, whose
 * keys are upper-cased table names, so callers may pass any casing. The history type, activity
 * type, priority and user getters fill a shared field on their first call and return that same
 * list afterwards. LoadGenericEntities fetches records one id at a time through awaiFramework,
 * while ConvertEntityList maps an already loaded SDK EntityList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Act.Framework;
using Norbetec.Config;
using Norbetec.Db.Api;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Db.Sdk;
using KQC.Logging;
using CustomSubEntity = Act.Framework.CustomEntities.CustomSubEntity;
using AWAI.Framework.Classes.Activities;
using Act.Shared.Collections;
using Act.Framework.Entities;
using Act.Framework.MutableEntities;
using Act.Framework.PickLists;
using AWAI.Framework.Classes;
using AWAI.Framework.Filtering;
using Norbetec.Config.Enums;
using Norbetec.Db.Helpers;
using Act.Framework.Activities;
using Act.Framework.Groups;
using Act.Framework.Users;
using Norbetec.Localization;

namespace Norbetec.Db
{
    public sealed partial class ActManager
    {
        /// <summary>
        /// Maps each table's display name to the display names of its fields. The "All" entry
        /// reuses the contact fields, so it matches the Contact entry. Custom tables are added
        /// under their DisplayName, with their fields looked up by the upper-cased TableName.
        /// </summary>
        public Dictionary<string, List<string>> GenerateTablesAndFieldsList()
        {
            var lstTablesAndFields = new Dictionary<string, List<string>>
            {
                {
                   Resources.Translations.Type_All,
                    DatabaseFields[TableName.CONTACT].Select(f => f.FieldDisplayName).ToList()
                },
                {
                    Resources.Translations.Type_Contact,
                    DatabaseFields[TableName.CONTACT].Select(f => f.FieldDisplayName).ToList()
                },
                {
                    Resources.Translations.Type_Opportunity,
                    DatabaseFields[TableName.OPPORTUNITY].Select(f => f.FieldDisplayName).ToList()
                }
            };

            // Dictionary.Add throws ArgumentException if a custom table's DisplayName equals a key
            // that is already present, such as one of the three translated built-in names.
            CustomTables.ForEach(ct =>
            {
                lstTablesAndFields.Add(
                    ct.DisplayName,
                    DatabaseFields[ct.TableName.ToUpper()].Select(f => f.FieldDisplayName).ToList()
                );
            });
            return lstTablesAndFields;
        }

        /// <summary>
        /// Returns the display names of fields whose lower-cased alias starts with "email_" and
        /// also contains "address_". For example, an alias "EMAIL_ADDRESS_1" becomes
        /// "email_address_1" and is kept, while "EMAIL_TYPE" has no "address_" and is dropped.
        /// </summary>
        public List<string> GetEmailFields(string databaseDisplayname)
        {
            // Upper-casing matches the keys of DatabaseFields, which are stored under upper-cased
            // table names.
            databaseDisplayname = databaseDisplayname.ToUpper();

            return DatabaseFields[databaseDisplayname]
                .Where(f => f.FieldAlias.ToLower().StartsWith("email_") && f.FieldAlias.ToLower().Contains("address_"))
                .Select(f => f.FieldDisplayName)
                .ToList();
        }
        /// <summary>
        /// Caches on first use. A later call returns the same list instance even if history types
        /// change in the database, and callers that modify the returned list change the cache.
        /// </summary>
        public List<string> GetAllHistoryTypes()
        {
            if (AllHistoryTypes != null)
            {
                return AllHistoryTypes;
            }

            // The cache is set before the branch. If the connection type is neither Sdk nor
            // WebService, an empty list is stored and returned on every later call.
            AllHistoryTypes = new List<string>();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                foreach (var ht in ActFwk.Histories.GetHistoryTypes(false, true))
                {
                    // Only active history types are kept on both paths.
                    if (ht.IsActive)
                    {
                        AllHistoryTypes.Add(ht.Name);
                    }
                }
            }
            else if (ActConnectionType == ActConnectionType.WebService)
            {
                // The web-service path replaces the cached list with a new one rather than filling
                // the list created above.
                AllHistoryTypes = awaiFramework.GetHistoryTypes().Where(at => at.IsActive).Select(at => at.Name).ToList();
            }
            return AllHistoryTypes;
        }

        /// <summary>
        /// Keeps fields typed Date, DateTime or AnnualEvent, so annual-event fields such as
        /// birthdays count as date fields here.
        /// </summary>
        public List<string> GetDateFields(string databaseDisplayname)
        {
            databaseDisplayname = databaseDisplayname.ToUpper();

            return DatabaseFields[databaseDisplayname]
                .Where(f => f.FieldType == GenericFieldType.Date || f.FieldType == GenericFieldType.DateTime || f.FieldType == GenericFieldType.AnnualEvent)
                .Select(f => f.FieldDisplayName)
                .ToList();
        }

        /// <summary>
        /// Get all synced RDBs
        /// </summary>
        public List<GenericRdb> GetAllRemoteSyncDBs()
        {
            // This always queries ActFwk, whatever the connection type. Only the database name and
            // the last successful sync date are copied from each remote database.
            var rdbs = new List<GenericRdb>();
            var ACTRdbs = ActFwk.SynchronizationManager.GetAllRemoteSyncDBs();
            // A null result from the synchronization manager gives an empty list instead of null.
            if (ACTRdbs != null)
            {
                foreach (var ACTRdb in ACTRdbs)
                {
                    rdbs.Add(new GenericRdb { Name = ACTRdb.DBName, LastSuccessSyncDate = ACTRdb.LastSuccessSyncDate });
                }
            }
            return rdbs;
        }
        /// <summary>
        /// Returns the list held in DatabaseFields itself rather than a copy, so any change a
        /// caller makes to it alters the shared field list used by every other lookup.
        /// </summary>
        public List<GenericField> GetAllFields(string databaseDisplayname)
        {
            databaseDisplayname = databaseDisplayname.ToUpper();
            return DatabaseFields[databaseDisplayname];
        }

        /// <summary>
        /// Cached like the history types. The Sdk path adds every name that GetActivityTypes(false)
        /// returns, while the WebService path keeps only types marked IsActive.
        /// </summary>
        public List<string> GetAllActivityTypes()
        {
            if (AllActivityTypes != null)
            {
                return AllActivityTypes;
            }

            AllActivityTypes = new List<string>();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                var actTypes = ActFwk.Activities.GetActivityTypes(false);
                foreach (var at in actTypes)
                {
                    AllActivityTypes.Add(at.Name);
                }
            }
            else if (ActConnectionType == ActConnectionType.WebService)
            {
                AllActivityTypes = awaiFramework.GetActivityTypes().Where(at => at.IsActive).Select(at => at.Name).ToList();
            }
            return AllActivityTypes;
        }

        /// <summary>
        /// Cached like the history types. Neither path filters priorities by an active flag.
        /// </summary>
        public List<string> GetAllPriorities()
        {
            if (AllPriorities != null)
            {
                return AllPriorities;
            }

            AllPriorities = new List<string>();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                var actPriorities = ActFwk.Activities.GetActivityPriorities(true);
                foreach (var p in actPriorities)
                {
                    AllPriorities.Add(p.Name);
                }
            }
            else if (ActConnectionType == ActConnectionType.WebService)
            {
                AllPriorities = awaiFramework.GetPriorities(true).Select(p => p.Name).ToList();
            }

            return AllPriorities;
        }

        /// <summary>
        /// Cached list of user logon names, not display names.
        /// </summary>
        public List<string> GetAllUsers()
        {
            if (AllUsers != null)
            {
                return AllUsers;
            }

            AllUsers = new List<string>();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                var actUsers = ActFwk.Users.Users;
                foreach (var user in actUsers)
                {
                    AllUsers.Add(user.UserLogOn);
                }
            }
            else if (ActConnectionType == ActConnectionType.WebService)
            {
                AllUsers = awaiFramework.GetUsers().Select(u => u.UserLogOn).ToList();
            }
            return AllUsers;
        }
        /// <summary>
        /// Not cached: every call queries the backend and builds a new list of team ids and names.
        /// </summary>
        public List<GenericUserTeam> GetAllTeams()
        {
            var teams = new List<GenericUserTeam>();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                var actTeams = ActFwk.Teams.Teams;
                foreach (var team in actTeams)
                {
                    teams.Add(new GenericUserTeam { Id = team.ID, Name = team.Name });
                }
            }
            else if (ActConnectionType == ActConnectionType.WebService)
            {
                // The WebService path copies the same two properties as the Sdk path, so both
                // paths give the same shape of GenericUserTeam.
                awaiFramework.GetTeams().ForEach(t=> {
                    teams.Add(new GenericUserTeam { Id = t.Id, Name = t.Name });
                });
            }
            return teams;
        }
        /// <summary>
        /// Guid.Empty marks a field with no picklist. In that case an empty list is returned before
        /// any backend call.
        /// </summary>
        public List<string> GetFieldPicklistValues(GenericField field)
        {
            var values = new List<string>();
            if (field.PicklistId == Guid.Empty)
            {
                return new List<string>();
            }
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                var pickList = ActFwk.PickLists.GetPickList(field.PicklistId);
                // A picklist id that the SDK cannot resolve gives an empty list.
                if (pickList == null)
                {
                    return values;
                }
                foreach (PickListItem item in pickList.Items)
                {
                    // An item whose Value is null is added as a null entry, so the list keeps one
                    // entry per item.
                    values.Add(item.Value?.ToString());
                }
            }
            else if (ActConnectionType == ActConnectionType.WebService)
            {
                return awaiFramework.GetPickListValues(field.PicklistId).Select(v => v.Value).ToList();
            }
            return values;
        }
        /// <summary>
        /// Matches the display name exactly and case-sensitively. It returns null when nothing
        /// matches, and the first field when several share the name.
        /// </summary>
        public GenericField GetFieldByDisplayName(string databaseDisplayname, string fieldDisplayName)
        {
            databaseDisplayname = databaseDisplayname.ToUpper();
            return DatabaseFields[databaseDisplayname].FirstOrDefault(f => f.FieldDisplayName == fieldDisplayName);
        }

        public List<string> GetWriteableActFields(string databaseDisplayname)
        {
            databaseDisplayname = databaseDisplayname.ToUpper();

            // Only fields that are not read-only are kept, so computed or system fields are
            // excluded.
            return DatabaseFields[databaseDisplayname]
                .Where(f => f.IsReadOnly == false)
                .Select(f => f.FieldDisplayName)
                .ToList();
        }

        /// <summary>
        /// On the Sdk path, custom tables go through FetchCustomEntities and other record types go
        /// through ExecuteQueryForRecord. Only the record IDs are kept. The WebService path hands
        /// the whole query to GetEntityIds.
        /// </summary>
        public List<Guid> GetRenewalRecords(RecordType recordType, string databaseTableName, int actType,
                    string displayFields, List<CriteriaObject> criteria, bool excludeTypes = false)
        {
            var ids = new List<Guid>();
            if (ActConnectionType == ActConnectionType.Sdk)
            {
                if (recordType == RecordType.CustomTable)
                {
                    var customEntities = FetchCustomEntities(databaseTableName, actType, displayFields, criteria);
                    // With the null-conditional, a null result from the fetch makes ids null
                    // rather than an empty list, so callers must handle null on the Sdk path.
                    ids = customEntities?.Select(ce => ce.ID).ToList();
                }
                else
                {
                    var actRecords = ExecuteQueryForRecord(recordType, databaseTableName, actType, displayFields, criteria);
                    ids = actRecords?.Select(c => c.ID).ToList();
                }
            }
            else if (ActConnectionType == ActConnectionType.WebService)
            {
                return GetEntityIds(recordType, databaseTableName, actType, displayFields, criteria);
            }
            // An unrecognized connection type falls through to the empty list created at the
            // start.
            return ids;
        }

        /// <summary>
        /// Runs the criteria query for ids first, then loads the matching custom sub-entities with
        /// no sort criteria.
        /// </summary>
        private Act.Framework.CustomEntities.CustomEntityList<CustomSubEntity> FetchCustomEntities(
            string customTableName, int actType, string displayFields, List<CriteriaObject> criteria)
        {
            var ids = QueryRecordIds(RecordType.CustomTable, customTableName, actType, displayFields, criteria);
            // When the query finds no ids, null is returned and the descriptor lookup and load are
            // skipped. GetRenewalRecords then passes that null on as its own result.
            if (ids.Count != 0)
            {

                var ce = ActFwk.CustomEntities.GetEntityDescriptor(customTableName);
                return ActFwk.CustomEntities.GetSubEntityManager<CustomSubEntity>(ce).GetCustomEntitiesByID(new SortCriteria[] { }, ids.ToArray());
            }
            return null;
        }
        /// <summary>
        /// Loads each id through awaiFramework, one call per record, and copies its dates, owner,
        /// manager, linked contacts and field values into a GenericEntity. A null fieldDisplayNames
        /// means every field of the table. Otherwise only fields whose display name is in that list
        /// are copied.
        /// </summary>
        private List<GenericEntity> LoadGenericEntities(List<Guid> entityIDs, RecordType recordType, string databaseTableName, List<string> fieldDisplayNames = null)
        {
            var genericEntities = new List<GenericEntity>();
            foreach (var id in entityIDs)
            {
                EntityBase entity = null;
                var genericEntity = new GenericEntity();

                // The field list is looked up and filtered again for every id, using the
                // upper-cased table name as the key.
                var entityFields = DatabaseFields[databaseTableName.ToUpper()];

                if (fieldDisplayNames != null)
                {
                    entityFields = entityFields.Where(f => fieldDisplayNames.Contains(f.FieldDisplayName)).ToList();
                }
                // Only Contact, Opportunity and CustomTable are loaded. For any other record type,
                // entity stays null and the id is skipped.
                if (recordType == RecordType.Contact)
                {
                    awaiFramework.ContactFieldsToSelect = null;
                    entity = awaiFramework.GetContactByID(id);
                }
                else if (recordType == RecordType.Opportunity)
                {
                    awaiFramework.OpportunityFieldsToSelect = null;
                    entity = awaiFramework.GetOpportunityByID(id);
                }
                else if (recordType == RecordType.CustomTable)
                {
                    awaiFramework.CustomEntityFieldsToSelect = null;
                    entity = awaiFramework.GetCustomEntityByID(databaseTableName, id);
                }
                // An id that loads no record (such as an unset Guid.Empty) gives no entity.
                if (entity == null)
                    continue;

                genericEntity.Id = entity.ID;
                // Created and Edited are converted to local time through LocalDateTime before they
                // are stored.
                genericEntity.CreateDate = entity.Created.LocalDateTime;
                genericEntity.EditDate = entity.Edited.LocalDateTime;
                genericEntity.RecordCreator = entity.RecordOwner;
                genericEntity.RecordManager = entity.RecordManager;

                // Only opportunities and custom entities get ContactLinks. A contact record leaves
                // ContactLinks at the GenericEntity default, and so does an entity whose Contacts
                // collection is null.
                switch (recordType)
                {
                    case RecordType.Opportunity:
                        var opp = entity as Opportunity;
                        if (opp.Contacts != null)
                        {
                            genericEntity.ContactLinks = new List<EntityLink>();
                            foreach (var link in opp.Contacts)
                            {
                                genericEntity.ContactLinks.Add(new EntityLink
                                {
                                    Id = link.ID
                                });
                            }
                        }
                        break;
                    case RecordType.CustomTable:
                        var ce = entity as CustomEntity;
                        if (ce.Contacts != null)
                        {
                            genericEntity.ContactLinks = new List<EntityLink>();
                            foreach (var link in ce.Contacts)
                            {
                                genericEntity.ContactLinks.Add(new EntityLink
                                {
                                    Id = link.ID
                                });
                            }
                        }
                        break;
                }

                foreach (var field in entityFields)
                {
                    // FieldType is converted by its name through ParseEnum. For example,
                    // GenericFieldType.Date becomes the string "Date" and is parsed back to the
                    // matching member.
                    var fieldValue = new Entities.GenericFieldValue
                    {
                        Alias = field.FieldAlias,
                        DisplayName = field.FieldDisplayName,
                        FieldType = ParseEnum<GenericFieldType>(field.FieldType.ToString())
                    };
                    // The value is read by the field's Name, while the result stores its Alias and
                    // DisplayName. Each contact field also writes a log line.
                    if (recordType == RecordType.Contact)
                    {
                        var contact = entity as Contact;
                        Logger.Instance.Log("getting contact value: " + field.Name);
                        fieldValue.Value = awaiFramework.GetFieldValue(contact, field.Name);
                    }
                    else if (recordType == RecordType.Opportunity)
                    {
                        var op = entity as Opportunity;
                        fieldValue.Value = awaiFramework.GetFieldValue(op, field.Name);
                    }
                    else if (recordType == RecordType.CustomTable)
                    {
                        var ce = entity as CustomEntity;
                        fieldValue.Value = awaiFramework.GetFieldValue(ce, field.Name);
                    }
                    genericEntity.Fields.Add(fieldValue);
                }

                genericEntities.Add(genericEntity);
            }

            return genericEntities;
        }

        /// <summary>
        /// Converts an already loaded SDK EntityList into GenericEntity objects. A null list gives
        /// an empty result. As in LoadGenericEntities, a null fieldDisplayNames means all fields of
        /// the table.
        /// </summary>
        private List<GenericEntity> ConvertEntityList(EntityList list, RecordType recordType, string databaseTableName, List<string> fieldDisplayNames = null)
        {
            var genericEntities = new List<GenericEntity>();
            if (list == null)
            {
                return genericEntities;
            }
            foreach (Entity entity in list)
            {
                var genericEntity = new GenericEntity();
                // propDesc is declared once per entity. For a record type other than the three
                // handled below, it stays null, so every field is logged and skipped.
                MutableEntityFieldDescriptor propDesc = null;
                var entityFields = DatabaseFields[databaseTableName.ToUpper()];

                if (fieldDisplayNames != null)
                {
                    entityFields = entityFields.Where(f => fieldDisplayNames.Contains(f.FieldDisplayName)).ToList();
                }
                genericEntity.Id = entity.ID;
                genericEntity.CreateDate = entity.Created;
                genericEntity.EditDate = entity.LastModified;
                genericEntity.RecordCreator = entity.RecordCreator;
                genericEntity.RecordManager = entity.RecordManager;

                // Each stored field is resolved by its display name to an SDK field descriptor,
                // and the value, alias, display name and type are then read from that descriptor
                // rather than from the stored GenericField.
                foreach (var field in entityFields)
                {
                    if (recordType == RecordType.Contact)
                    {
                        propDesc = FindContactField(field.FieldDisplayName);
                    }
                    else if (recordType == RecordType.Opportunity)
                    {
                        propDesc = FindMutableField(field.FieldDisplayName);
                    }
                    else if (recordType == RecordType.CustomTable)
                    {
                        propDesc = FindCustomEntityField(databaseTableName, field.FieldDisplayName);
                    }

                    // A display name the SDK cannot resolve is logged and left out, so the entity
                    // simply has fewer fields.
                    if (propDesc == null)
                    {
                        Logger.Instance.Log("could not get field for display name: " + field.FieldDisplayName);
                        continue;
                    }

                    genericEntity.Fields.Add(new Entities.GenericFieldValue
                    {
                        Alias = propDesc.Alias,
                        DisplayName = propDesc.DisplayName,
                        Value = propDesc.GetValue(entity),
                        FieldType = ParseEnum<GenericFieldType>(propDesc.ACTFieldType.ToString())
                    });

                    // Contact links are set inside the field loop. An entity with no resolvable
                    // field therefore gets no links, and each resolved field replaces ContactLinks
                    // with a freshly fetched list.
                    if (recordType == RecordType.Opportunity)
                    {
                        genericEntity.ContactLinks = new List<EntityLink>();
                        var contacts = (entity as Act.Framework.Opportunities.Opportunity).GetContacts(null);
                        if (contacts != null)
                        {
                            foreach (Act.Framework.Contacts.Contact contact in contacts)
                            {
                                genericEntity.ContactLinks.Add(new EntityLink
                                {
                                    Id = contact.ID
                                });
                            }
                        }
                    }
                    else if (recordType == RecordType.CustomTable)
                    {
                        genericEntity.ContactLinks = new List<EntityLink>();
                        // Custom entities are cast to CustomSubEntity to read their linked
                        // contacts, matching the sub-entity type that FetchCustomEntities loads.
                        var contacts = (entity as CustomSubEntity).GetContacts(null);
                        if (contacts != null)
                        {
                            foreach (Act.Framework.Contacts.Contact contact in contacts)
                            {
                                genericEntity.ContactLinks.Add(new EntityLink
                                {
                                    Id = contact.ID
                                });
                            }
                        }
                    }
                }
                genericEntities.Add(genericEntity);
            }
            return genericEntities;
        }
    }
}
