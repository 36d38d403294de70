/*
 * Builds a DataTable whose columns are the uppercased display names of contact, opportunity and
 * custom table fields, holding a single row of empty strings. Helper methods fetch the current
 * user's contact or the first opportunity through either the Act SDK or the AWAI service, chosen
 * by ActConnectionType, and turn each into a GenericEntity field list. SDK entities are read
 * through the framework's mutable field descriptors. Service entities are read through the
 * DatabaseFields lists. DatabaseFields, CustomTables, awaiFramework and logger are shared state of
 * the partial class that these methods read.
 */
#region Using Directives

using Act.Framework;
using Act.Framework.CustomEntities;
using Act.Framework.Groups;
using Act.Framework.MutableEntities;
using Act.Framework.Opportunities;
using Act.Shared.Collections;
using AWAI.Framework;
using AWAI.Framework.Classes;
using AWAI.Framework.Filtering;
using Norbetec.Config;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using KQC.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Act.Framework.Entities;
using Act.Framework.Contacts;
using Act.Framework.Companies;

#endregion

namespace Norbetec.Db
{
    /// <summary>
    /// Exposes methods to talk with ActFramework librarian.
    /// </summary>
    public sealed partial class ActManager
    {
        #region Public Methods


        /// <summary>
        /// Returns one column per known field and exactly one row whose cells are all empty
        /// strings, so callers get the column layout without record data. Exceptions are logged,
        /// not thrown, and the table is returned as far as it was built, without the row if the
        /// failure came before it.
        /// </summary>
        public DataTable CreateMergeTableNoData()
        {
            DataTable result;

            WriteLog(logger, GetStringResource(42));

            result = new DataTable();

            try
            {
                LoadFirstOpportunity();

                // Each new column name also becomes a key here with an empty value, so the
                // dictionary mirrors the columns and the single row can be filled in one pass at
                // the end.
                Dictionary<string, object> values = new Dictionary<string, object>();

                #region Contact/Account

                foreach (GenericField field in DatabaseFields["CONTACT"])
                {
                    // The column name is a resource prefix plus the uppercased display name, so
                    // fields whose display names differ only in case collapse into one column and
                    // the later ones are skipped by the checks below.
                    string column = (string)GetStringResource(90) + field.FieldDisplayName.ToUpper();

                    if (!result.Columns.Contains(column))
                        result.Columns.Add(column);

                    if (values.Keys.Contains(column))
                        continue;

                    values.Add(column, "");
                }

                #endregion

                #region Opportunity

                foreach (GenericField field in DatabaseFields["OPPORTUNITY"])
                {
                    // Uses the same scheme with its own resource prefix, so an opportunity field
                    // and a contact field with the same display name get distinct columns as long
                    // as the two prefixes differ.
                    string column = (string)GetStringResource(122) + field.FieldDisplayName.ToUpper();

                    if (!result.Columns.Contains(column))
                        result.Columns.Add(column);

                    if (values.Keys.Contains(column))
                        continue;

                    values.Add(column, "");
                }

                #endregion

                #region Custom Table

                foreach (GenericCustomTable customTable in CustomTables)
                {
                    List<GenericField> fields = DatabaseFields[((string)GetTableName(customTable)).ToUpper()];

                    LoadOpportunityEntity((string)GetTableName(customTable));
                    foreach (GenericField field in fields)
                    {
                        // For example, display name "Projects" and field "Start Date" give the
                        // column "PROJECTS.CE.START DATE". The prefix comes from the table's
                        // display name, not the table name used for the field lookup above.
                        string column = ((string)GetTableDisplayName(customTable)).ToUpper() + ".CE." + field.FieldDisplayName.ToUpper();

                        if (!result.Columns.Contains(column))
                            result.Columns.Add(column);

                        if (values.Keys.Contains(column))
                            continue;

                        values.Add(column, "");
                    }
                }

                #endregion

                // Every key in values was added as a column in the same step, so each assignment
                // below finds its column.
                DataRow row = result.NewRow();

                foreach (KeyValuePair<string, object> pair in values)
                    row[pair.Key] = pair.Value;

                result.Rows.Add(row);

                WriteLog(logger, GetStringResource(256));
            }
            catch (Exception ex)
            {
                // The error path logs through GetLogger() rather than the logger field used for
                // the progress messages.
                WriteLog(GetLogger(), string.Concat(GetStringResource(658), ex.Message), LogLevel.Error);
            }

            return result;
        }

        #endregion



        #region Private Methods

        /// <summary>
        /// Matches on alias, not display name, and the first match wins when aliases repeat.
        /// Returns null both when no field has that alias and when the matching field's value is
        /// null.
        /// </summary>
        private object FindFieldValue(GenericEntity entity, GenericField field)
        {
            return entity.Fields.FirstOrDefault(v => v.Alias == field.FieldAlias)?.Value;
        }

        /// <summary>
        /// Builds the field list of the contact tied to the current user. The service path looks
        /// the contact up by CurrentUserId, and the SDK path asks the framework for the current
        /// user's contact. Any other connection type yields null.
        /// </summary>
        private GenericEntity BuildCurrentEntity()
        {
            GenericEntity result;
            AWAI.Framework.Classes.Contact contact;

            switch (ActConnectionType)
            {
                case ActConnectionType.Service:
                    contact = (AWAI.Framework.Classes.Contact)GetAwaiContactById(awaiFramework, CurrentUserId);
                    result = BuildGenericEntity(contact, "");
                    break;

                case ActConnectionType.Sdk:
                    result = ToGenericEntity((Act.Framework.Entities.Entity)GetUserContact(GetCurrentUser(GetActFramework())), "");
                    break;

                default:
                    result = null;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the first opportunity as a GenericEntity, or null when there are none or the
        /// connection type is neither SDK nor service.
        /// </summary>
        private GenericEntity LoadFirstOpportunity()
        {
            GenericEntity result = null;
            OpportunityList list;
            List<AWAI.Framework.Classes.Opportunity> list2;
            AWAI.Framework.Classes.Opportunity tempSale;

            if (ActConnectionType == ActConnectionType.Sdk)
            {
                // An empty SortCriteria array is passed, so "first" is whatever order the sorted
                // list has with no criteria applied.
                list = (OpportunityList)GetSortedOpportunities(GetOpportunities(GetActFramework()), new SortCriteria[0]);

                if (list != null && list.Count > 0)
                    result = ToGenericEntity(list[0], "");
            }
            else if (ActConnectionType == ActConnectionType.Service)
            {
                // The page size is set to 1 so that page 0 holds only the first opportunity, then
                // set to 50 right after the fetch. The service path therefore leaves the page size
                // at 50 whatever it was before.
                SetRecordsPerPage(awaiFramework, 1);

                list2 = awaiFramework.GetOpportunities(0);

                SetRecordsPerPage(awaiFramework, 50);

                if (list2 != null && list2.Count > 0)
                {
                    // The field selection is cleared before the by-id fetch, and the fetched
                    // record is then mapped through the OPPORTUNITY field list.
                    awaiFramework.OpportunityFieldsToSelect = null;
                    tempSale = (AWAI.Framework.Classes.Opportunity)GetAwaiOpportunityById(awaiFramework, list2[0].Id);
                    result = BuildGenericEntity(tempSale, "");
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same steps as LoadFirstOpportunity for both connection types and returns the
        /// first opportunity as a GenericEntity, or null.
        /// </summary>
        private object LoadOpportunityEntity(string alias)
        {
            GenericEntity result = null;
            OpportunityList list;
            List<AWAI.Framework.Classes.Opportunity> list2;
            AWAI.Framework.Classes.Opportunity sale;

            alias = alias.ToUpper();

            if (ActConnectionType == ActConnectionType.Sdk)
            {
                list = (OpportunityList)GetSortedOpportunities(GetOpportunities(GetActFramework()), new SortCriteria[0]);

                if (list != null && list.Count > 0)
                {
                    result = ToGenericEntity(list[0], "");
                }
            }
            else if (ActConnectionType == ActConnectionType.Service)
            {
                SetRecordsPerPage(awaiFramework, 1);

                list2 = awaiFramework.GetOpportunities(0);

                SetRecordsPerPage(awaiFramework, 50);

                if (list2 != null && list2.Count > 0)
                {
                    awaiFramework.OpportunityFieldsToSelect = null;
                    sale = (AWAI.Framework.Classes.Opportunity)GetAwaiOpportunityById(awaiFramework, list2[0].Id);
                    result = BuildGenericEntity(sale, "");
                }
            }

            return result;
        }

        /// <summary>
        /// Picks the descriptor set by the runtime type of obj. For a custom sub-entity, the
        /// descriptor is found under the uppercased alias. Any other type returns null.
        /// </summary>
        private MutableEntityFieldDescriptor[] GetFieldDescriptors(Act.Framework.Entities.Entity obj, string tableAlias)
        {
            MutableEntityFieldDescriptor[] fields = null;
            CustomEntityDescriptor customTable;

            tableAlias = tableAlias.ToUpper();

            if (obj is Act.Framework.Contacts.Contact)
                fields = (MutableEntityFieldDescriptor[])GetMutableFieldDescriptors(GetContacts(GetActFramework()));
            else if (obj is Company)
                fields = (MutableEntityFieldDescriptor[])GetMutableFieldDescriptors(GetCompanies(GetActFramework()));
            else if (obj is Group)
                fields = (MutableEntityFieldDescriptor[])GetMutableFieldDescriptors(GetGroups(GetActFramework()));
            else if (obj is Act.Framework.Opportunities.Opportunity)
                fields = (MutableEntityFieldDescriptor[])GetMutableFieldDescriptors(GetOpportunities(GetActFramework()));
            else if (obj is CustomSubEntity)
            {
                customTable = (CustomEntityDescriptor)FindEntityDescriptor(GetCustomEntities(GetActFramework()), tableAlias);
                fields = (MutableEntityFieldDescriptor[])GetMutableFieldDescriptors(((CustomEntityManager)GetCustomEntities(GetActFramework()))
                    .GetSubEntityManager<CustomSubEntity>(customTable));
            }

            return fields;
        }

        /// <summary>
        /// On the SDK path, values are read through the framework's descriptors for the entity
        /// type, so every descriptor becomes a field. The service path, by contrast, is limited to
        /// the DatabaseFields lists.
        /// </summary>
        private GenericEntity ToGenericEntity(Act.Framework.Entities.Entity obj, string tableAlias)
        {
            MutableEntityFieldDescriptor[] fields;

            tableAlias = tableAlias.ToUpper();
            fields = GetFieldDescriptors(obj, tableAlias);

            return CreateGenericEntity(obj, fields);
        }

        private GenericEntity BuildGenericEntity(EntityBase obj, string tableAlias)
        {
            List<GenericField> fields = GetDatabaseFieldsFor(obj, tableAlias);

            return MapFieldValues(obj, fields);
        }

        /// <summary>
        /// Types not listed here get an empty list, so MapFieldValues then returns an entity with
        /// no fields. The group and company keys come from string resources, while the contact and
        /// opportunity keys are literal.
        /// </summary>
        private List<GenericField> GetDatabaseFieldsFor(EntityBase obj, string tableAlias)
        {
            List<GenericField> fields = new List<GenericField>();

            if (obj is AWAI.Framework.Classes.Opportunity)
                fields = DatabaseFields["OPPORTUNITY"];
            else if (obj is AWAI.Framework.Classes.Contact)
                fields = DatabaseFields["CONTACT"];
            else if (obj is AWAI.Framework.Classes.Groups.Group)
                fields = DatabaseFields[(string)GetStringResource(478)];
            else if (obj is AWAI.Framework.Classes.Companies.Company)
                fields = DatabaseFields[(string)GetStringResource(460)];

            return fields;
        }

        private GenericEntity CreateGenericEntity(Act.Framework.Entities.Entity obj, MutableEntityFieldDescriptor[] fields)
        {
            GenericEntity temp = new GenericEntity();

            // Creates one value per descriptor, in descriptor order, and each value is read from
            // obj by its descriptor.
            for (int i = 0; i < fields.Length; i++)
                temp.Fields.Add(new GenericFieldValue {
                    Alias = fields[i].Alias,
                    DisplayName = fields[i].DisplayName,
                    Value = fields[i].GetValue(obj)
                });

            return temp;
        }

        private GenericEntity MapFieldValues(EntityBase obj, List<GenericField> fields)
        {
            GenericEntity temp = new GenericEntity();

            // The value is requested from the service by the field's Name, while the stored Alias
            // comes from FieldAlias, which is what FindFieldValue matches on later.
            foreach (GenericField field in fields)
                temp.Fields.Add(new GenericFieldValue
                {
                    Alias = field.FieldAlias,
                    DisplayName = field.FieldDisplayName,
                    Value = awaiFramework.GetFieldValue(obj, field.Name)
                });

            return temp;
        }

        #endregion
    }
}
