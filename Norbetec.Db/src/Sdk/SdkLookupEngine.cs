/*
 * Builds SQL text from descriptions of columns and filter criteria, runs it over a shared OLE DB
 * connection, and returns the rows as DataSets. A single instance keeps the connection, and
 * Initialize must set it before any lookup runs. LookupSql passes raw SQL straight through. The
 * other public lookups build their query through CreateGenericQueryString or ConstructSelectQuery,
 * which resolve each field by display name through ActManager. Column lists are qualified by
 * table, and FROM clauses join parent tables on ParentId. WHERE clauses are assembled one criteria
 * line at a time, using per-operator rules for text, number, date and annual-event fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.Framework.Entities;
using Act.Framework.Groups;
using Act.Framework.Opportunities;
using System.Data;
using System.Data.OleDb;
using Norbetec.Config;
using Norbetec.Config.Enums;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using GenericFieldType = Norbetec.Db.Enums.GenericFieldType;
using KQC.Logging;
using Norbetec.Db.Helpers;

namespace Norbetec.Db.Sdk
{
    /// <summary>
    /// Singleton: the private constructor and the static _instance mean every caller shares one
    /// object and the one static Connection.
    /// </summary>
    public sealed class SdkLookupEngine
    {

        /// <summary>
        /// Static and null until Initialize runs; every lookup method hands this connection to an
        /// OleDbDataAdapter.
        /// </summary>
        private static OleDbConnection Connection;
        private static readonly SdkLookupEngine _instance = new SdkLookupEngine();
        private static Guid _storageGuid;
        /// <summary>
        /// Returns the same object on every access; it is created once when the class is first
        /// used.
        /// </summary>
        public static SdkLookupEngine GetInstance => _instance;

        private SdkLookupEngine()
        {
        }

        /// <summary>
        /// Stores the connection for all later lookups, and a later call replaces it for every
        /// caller. The connection is not opened here; DbDataAdapter.Fill opens a closed connection
        /// itself and closes it again afterwards.
        /// </summary>
        public void Initialize(OleDbConnection connection)
        {
            Connection = connection;
        }

        #region Lookup_Methods

        /// <summary>
        /// Runs the SQL text exactly as given, with no building or escaping, and returns the rows
        /// in a DataSet table named "TempTable".
        /// </summary>
        public DataSet LookupSql(string sqlStr)
        {
            DataSet data = default;
            OleDbDataAdapter adapter = default;
            adapter = new OleDbDataAdapter(sqlStr, Connection);
            data = new DataSet();

            try
            {
                // Gives the query up to 180 seconds (three minutes) before the provider times it
                // out; every adapter in this class uses the same limit except the entity lookup.
                adapter.SelectCommand.CommandTimeout = 180;
                adapter.Fill(data, "TempTable");

                return data;
            }
            finally
            {
                // The adapter is disposed even when Fill throws, and the exception still reaches
                // the caller. The filled DataSet is disconnected, so it stays usable after
                // disposal.
                adapter?.Dispose();
            }
        }

        /// <summary>
        /// Passes an empty criteria list, so CreateGenericQueryString adds no WHERE clause and
        /// every row of the table is returned with the chosen columns; the DataSet table is named
        /// after tableName.
        /// </summary>
        public DataSet LookupAllRecords(string tableName, List<CustomizeColumnsObject> customizedColumns)
        {
            var dataSet = new DataSet();
            using (var adap = new OleDbDataAdapter(CreateGenericQueryString(customizedColumns, new List<CriteriaObject>()
            {
            }, tableName), Connection))
            {
                adap.SelectCommand.CommandTimeout = 180;

                adap.Fill(dataSet, tableName);
                return dataSet;
            }
        }

        /// <summary>
        /// Same as LookupAllRecords, but each CriteriaObject becomes one condition in the WHERE
        /// clause, joined by its AndOr word and grouped by its LBracket/RBracket text.
        /// </summary>
        public DataSet LookupRecordsWithFilter(string tableName, List<CriteriaObject> queryLines,
            List<CustomizeColumnsObject> customizedColumns)
        {
            var dataSet = new DataSet();
            using (var adap = new OleDbDataAdapter(CreateGenericQueryString(customizedColumns, queryLines, tableName), Connection))
            {
                adap.SelectCommand.CommandTimeout = 180;

                adap.Fill(dataSet, tableName);
                return dataSet;
            }
        }

        /// <summary>
        /// Fetches child rows whose childField equals parentFieldValue by wrapping the pair into a
        /// single EqualTo criterion.
        /// </summary>
        public DataSet LookupLinkedRecords(string tableName,
            List<CustomizeColumnsObject> customizedColumns, string childField, string parentFieldValue)
        {
            var dataSet = new DataSet();
            // This criterion takes the EqualTo path: a plain "[field] = 'value'" for non-date
            // fields, or a year/month/day match for Date and DateTime fields. The value still
            // passes through PrepareValue, so apostrophes are doubled.
            var queryLineItems = new List<CriteriaObject>(){new CriteriaObject()
            {
                FieldName =  childField,
                OperatorObject = new QueryOperator(QueryOperatorEnum.EqualTo),
                Value = parentFieldValue
    } };
            using (var adap = new OleDbDataAdapter(CreateGenericQueryString(customizedColumns, queryLineItems, tableName), Connection))
            {
                adap.SelectCommand.CommandTimeout = 180;

                adap.Fill(dataSet, tableName);
                return dataSet;
            }

        }

        /// <summary>
        /// Selects the rows of tableName that belong to one Contact, Company, Group or Opportunity.
        /// It builds the SELECT with that entity's record type as the default parent and filters on
        /// the entity's ID, bound as a parameter rather than spliced into the text.
        /// </summary>
        public DataSet LookupRecordsForEntity(string tableName, List<CustomizeColumnsObject> customizedColumns, Entity entity)
        {
            var strQuery = "";

            if (entity is Contact contact)
            {
                strQuery = ConstructSelectQuery(customizedColumns, tableName, RecordType.Contact);
                // Contacts and companies are matched on ParentId, groups on GroupId and
                // opportunities on OpportunityId; each branch ends the statement with a semicolon.
                strQuery = strQuery + " WHERE ParentId = ?;";
            }

            if (entity is Company acom)
            {
                strQuery = ConstructSelectQuery(customizedColumns, tableName, RecordType.Company);
                strQuery = strQuery + " WHERE ParentId = ?;";
            }

            if (entity is Group group)
            {
                strQuery = ConstructSelectQuery(customizedColumns, tableName, RecordType.Group);
                strQuery = strQuery + " WHERE GroupId = ?;";
            }

            if (entity is Opportunity oppo)
            {
                strQuery = ConstructSelectQuery(customizedColumns, tableName, RecordType.Opportunity);
                strQuery = strQuery + " WHERE OpportunityId = ?;";
            }

            var dataSet = new DataSet();
            using (var adap = new OleDbDataAdapter(strQuery, Connection))
            {
                // OLE DB binds parameters by position to the "?" placeholders, so the name "@id"
                // is not what links the value to the query; this single parameter fills the single
                // "?".
                adap.SelectCommand.Parameters.AddWithValue("@id", entity.ID);
                adap.Fill(dataSet, tableName);
                return dataSet;
            }
        }


        #region private_methods

        /// <summary>
        /// Converts any value to its ToString text, with null giving an empty string.
        /// </summary>
        private string xsafeValue(object val)
        {
            var retVal = "";

            if (val != null)
            {
                retVal = val.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// Builds the "SELECT ... FROM ..." part. It starts with the table's key column: the table
        /// name with spaces removed plus "ID", so "Sales Order" gives [Sales Order].[SalesOrderID].
        /// Each customized column is then added as [table].[alias], and the parent tables those
        /// columns come from are collected for joining. defaultRecordType forces one parent table
        /// into the join even when no column is taken from it.
        /// </summary>
        private string ConstructSelectQuery(List<CustomizeColumnsObject> customizedColumns, string tableName, RecordType defaultRecordType)
        {
            var firstPart = $"SELECT  [{tableName}].[{tableName.Replace(" ", "")}ID]";

            var strQuery = "";
            // A set, so several columns from the same parent table still produce only one join for
            // that table.
            var setStype = new HashSet<string>();

            foreach (var obj in customizedColumns)
            {
                var fieldObject = GetActField(obj, tableName);

                // A column whose field ActManager cannot resolve is left out of the SELECT without
                // any error.
                if (fieldObject == null)
                {
                    continue;
                }

                var strType = "";
                var checkType = "";

                // The comparison is case-insensitive. For sales orders and enquiries, every column
                // is qualified with the lookup table itself and no parent table is added, so these
                // tables never gain joins from their columns.
                if (tableName.ToLower() != "salesorder" && tableName.ToLower() != "enquiry")
                {
                    if (obj.RecordType == RecordType.Contact)
                    {
                        checkType = $"{TableName.CONTACT}";
                        setStype.Add(checkType);
                    }
                    else if (obj.RecordType == RecordType.Group)
                    {
                        checkType = $"{TableName.GROUP}";
                        setStype.Add(checkType);
                    }
                    else if (obj.RecordType == RecordType.Company)
                    {
                        checkType = $"{TableName.COMPANY}";
                        setStype.Add(checkType);
                    }
                    else if (obj.RecordType == RecordType.Opportunity)
                    {
                        checkType = $"{TableName.OPPORTUNITY}";
                        setStype.Add(checkType);
                    }
                    else if (obj.RecordType == RecordType.Generic || obj.RecordType == RecordType.CustomTable)
                    {
                        // Generic and custom-table columns live in the lookup table, so they are
                        // qualified with tableName and add no join.
                        checkType = tableName;
                    }
                }
                else
                {
                    checkType = tableName;
                }

                // The field alias, not the display name, is the column name used in SQL.
                strType = fieldObject.FieldAlias;


                // The key column is always first, so each further column only needs a leading
                // comma.
                firstPart += $", ";

                firstPart += $"[{checkType}].[{strType}]";


            }

            // Entity lookups pass their own record type here, so the parent table is joined even
            // when no column came from it; the Generic type adds nothing.
            if (defaultRecordType == RecordType.Contact)
            {
                setStype.Add($"{TableName.CONTACT}");
            }
            else if (defaultRecordType == RecordType.Group)
            {
                setStype.Add($"{TableName.GROUP}");
            }
            else if (defaultRecordType == RecordType.Company)
            {
                setStype.Add($"{TableName.COMPANY}");
            }
            else if (defaultRecordType == RecordType.Opportunity)
            {
                setStype.Add($"{TableName.OPPORTUNITY}");
            }

            // Removes the lookup table itself (case-insensitive) from the parent set, so a table
            // is never joined to itself when its own type appears among the parents.
            setStype.RemoveWhere(t => string.Equals(t, tableName, StringComparison.OrdinalIgnoreCase));

            if (setStype.Count == 0)
            {
                // With no parents left, the FROM names only the bracketed table, and the result is
                // a plain single-table select.
                strQuery = " FROM [" + tableName + "]";
            }
            else
            {
                strQuery = GetQueryFromAggregatedParentRecordIds(setStype, tableName, defaultRecordType);
            }

            return firstPart + strQuery;
        }

        /// <summary>
        /// Turns the set of parent tables into a FROM clause. It joins each parent on
        /// mainTable.ParentId = parent.ID. Example: table "Sales Order", parents {A, B}, Generic
        /// gives "FROM SalesOrder LEFT JOIN A ON SalesOrder.ParentId = A.ID LEFT JOIN B ON
        /// SalesOrder.ParentId = B.ID".
        /// </summary>
        private static string GetQueryFromAggregatedParentRecordIds(HashSet<string> listOfTables, string tableName, RecordType recType)
        {
            // Spaces are removed because the names here are not bracketed; "Sales Order" is used
            // as SalesOrder.
            tableName = tableName.Replace(" ", "");

            var tableQuery = "";
            // Entity lookups pass a specific record type and get INNER JOINs for two or three
            // parents; the Generic path from CreateGenericQueryString gets LEFT JOINs, so rows
            // missing a parent are kept.
            var isSingleEntity = recType != RecordType.Generic;

            // Puts the entity's own table first so it is the first join in the clause.
            var listOfTable = MoveRecordTypeTableFirst(listOfTables, recType);

            if (listOfTable.Count == 1)
            {
                var ltmp = listOfTable.ElementAt(0);
                // Both branches build the same text, so a single parent is always inner-joined and
                // rows without a matching parent are dropped.
                if (isSingleEntity)
                {
                    tableQuery = string.Format(
                        "FROM {0} INNER JOIN {1} ON {0}.ParentId = {1}.ID",
                        tableName, ltmp);
                }
                else
                {
                    tableQuery = string.Format(
                        "FROM {0} INNER JOIN {1} ON {0}.ParentId = {1}.ID",
                        tableName, ltmp);
                }
            }
            else if (listOfTable.Count == 2)
            {
                var ltmp = listOfTable.ElementAt(0);
                var ltmp1 = listOfTable.ElementAt(1);
                if (isSingleEntity)
                {
                    tableQuery = string.Format(
                        "FROM {0} INNER JOIN {1} ON {0}.ParentId = {1}.ID INNER JOIN {2} ON {0}.ParentId = {2}.ID",
                        tableName, ltmp, ltmp1);
                }
                else
                {
                    tableQuery = string.Format(
                        "FROM {0} LEFT JOIN {1} ON {0}.ParentId = {1}.ID LEFT JOIN {2} ON {0}.ParentId = {2}.ID",
                        tableName, ltmp, ltmp1);
                }
            }
            else if (listOfTable.Count == 3)
            {
                var ltmp = listOfTable.ElementAt(0);
                var ltmp1 = listOfTable.ElementAt(1);
                var ltmp2 = listOfTable.ElementAt(2);
                if (isSingleEntity)
                {
                    tableQuery = string.Format(
                        "FROM {0} INNER JOIN {1} ON {0}.ParentId = {1}.ID INNER JOIN {2} ON {0}.ParentId = {2}.ID INNER JOIN {3} ON {0}.ParentId = {3}.ID",
                        tableName, ltmp, ltmp1, ltmp2);
                }
                else
                {
                    tableQuery = string.Format(
                        "FROM {0} LEFT JOIN {1} ON {0}.ParentId = {1}.ID LEFT JOIN {2} ON {0}.ParentId = {2}.ID LEFT JOIN {3} ON {0}.ParentId = {3}.ID",
                        tableName, ltmp, ltmp1, ltmp2);
                }
            }
            else if (listOfTable.Count == 4)
            {
                var ltmp = listOfTable.ElementAt(0);
                var ltmp1 = listOfTable.ElementAt(1);
                var ltmp2 = listOfTable.ElementAt(2);
                var ltmp3 = listOfTable.ElementAt(3);
                // Four parents are always LEFT JOINed, whatever the record type.
                tableQuery =
                    string.Format(
                        "FROM {0} LEFT JOIN {1} ON {0}.ParentId = {1}.ID LEFT JOIN {2} ON {0}.ParentId = {2}.ID LEFT JOIN {3} ON {0}.ParentId = {3}.ID LEFT JOIN {4} ON {0}.ParentId = {4}.ID",
                        tableName, ltmp, ltmp1, ltmp2, ltmp3);
            }

            // tableQuery stays empty only when more than four parent tables are collected; that
            // case falls back to selecting from the main table alone.
            if (tableQuery != "")
            {
                // Passes the space-stripped table name, so the aliases it looks for match the text
                // written into the joins.
                return ShortenTableAliases(tableQuery, tableName);
            }
            else
            {
                return "FROM " + tableName;
            }
        }

        /// <summary>
        /// Converts the set to a list, then swaps the table whose name equals the upper-cased
        /// record type name to index 0. For example, ["COMPANY","CONTACT"] with RecordType.Contact
        /// becomes ["CONTACT","COMPANY"].
        /// </summary>
        private static List<string> MoveRecordTypeTableFirst(HashSet<string> listOfTables, RecordType recType)
        {
            var listOfTable = listOfTables.ToList();
            // The comparison is exact and case-sensitive against names like "CONTACT" or "GROUP";
            // Generic finds no match and the list keeps the set's order.
            var indexOfEntity = listOfTable.FindIndex(m => m.ToString() == recType.ToString().ToUpper());

            if (indexOfEntity == -1)
            {
                return listOfTable;
            }

            var temp = listOfTable[indexOfEntity];
            listOfTable[indexOfEntity] = listOfTable[0];
            listOfTable[0] = temp;

            return listOfTable;
        }

        /// <summary>
        /// Replaces each occurrence of "CONTACT_", "GROUP_", "COMPANY_" or "OPPORTUNITY_" followed
        /// by the table name with its first 27 characters. Text that is not in this form is left as
        /// it is.
        /// </summary>
        private static string ShortenTableAliases(string query, string tableName)
        {
            var contactAlias = "CONTACT_" + tableName;
            var groupAlias = "GROUP_" + tableName;
            var companyAlias = "COMPANY_" + tableName;
            var opportunityAlias = "OPPORTUNITY_" + tableName;

            // Aliases of 27 characters or fewer are replaced by themselves. For example,
            // "CONTACT_" plus a 25-character table name is 33 characters and is cut to 27.
            return query
                .Replace(contactAlias, TruncateValue(contactAlias, 27))
                .Replace(groupAlias, TruncateValue(groupAlias, 27))
                .Replace(companyAlias, TruncateValue(companyAlias, 27))
                .Replace(opportunityAlias, TruncateValue(opportunityAlias, 27));
        }

        /// <summary>
        /// Returns null or empty input unchanged, and any string longer than maxLength cut to its
        /// first maxLength characters.
        /// </summary>
        private static string TruncateValue(string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            if (value.Length > maxLength)
            {
                return value.Substring(0, maxLength);
            }

            return value;
        }

        /// <summary>
        /// Maps the column's record type to the table name ActManager expects: the TableName
        /// constants for contacts and opportunities, the literals "GROUP" and "COMPANY", or the
        /// lookup table for anything else. It then finds the field by its display name. Exceptions
        /// from ActManager propagate here, unlike the criteria overload below.
        /// </summary>
        private GenericField GetActField(CustomizeColumnsObject cloumn, string tableName)
        {
            string targetTableName;

            if (cloumn.RecordType == RecordType.Contact)
            {
                targetTableName = TableName.CONTACT;
            }
            else if (cloumn.RecordType == RecordType.Opportunity)
            {
                targetTableName = TableName.OPPORTUNITY;
            }
            else if (cloumn.RecordType == RecordType.Group)
            {
                targetTableName = "GROUP";
            }
            else if (cloumn.RecordType == RecordType.Company)
            {
                targetTableName = "COMPANY";
            }
            else
            {
                targetTableName = tableName;
            }

            return ActManager.Instance.GetFieldByDisplayName(targetTableName, cloumn.FieldName);
        }

        /// <summary>
        /// Uses the same record-type mapping as the column overload, but any exception is logged
        /// and turned into null; CreateGenericQueryString then reports the field as not found.
        /// </summary>
        private GenericField GetActField(CriteriaObject queryLine, string tableName)
        {
            try
            {
                string targetTableName;

                if (queryLine.RecordType == RecordType.Contact)
                {
                    targetTableName = TableName.CONTACT;
                }
                else if (queryLine.RecordType == RecordType.Opportunity)
                {
                    targetTableName = TableName.OPPORTUNITY;
                }
                else if (queryLine.RecordType == RecordType.Group)
                {
                    targetTableName = "GROUP";
                }
                else if (queryLine.RecordType == RecordType.Company)
                {
                    targetTableName = "COMPANY";
                }
                else
                {
                    targetTableName = tableName;
                }

                return ActManager.Instance.GetFieldByDisplayName(targetTableName,queryLine.FieldName);
            }
            catch (Exception e)
            {
                Logger.Instance.Log(e.ToString(), LogLevel.Error);
                return null;
            }
        }

        /// <summary>
        /// Combines a Generic SELECT/FROM with a WHERE clause built one criteria line at a time.
        /// Each line is wrapped in its LBracket/RBracket text and joined to the next by its AndOr
        /// word, and the clause ends with "; ". Any failure is logged and rethrown, so the caller
        /// never receives a partial query.
        /// </summary>
        private string CreateGenericQueryString(List<CustomizeColumnsObject> customizedColumns,
            List<CriteriaObject> queryLines, string tableName)
        {
            string strQuery = "";
            string conditionPart = "";
            try
            {
                strQuery = ConstructSelectQuery(customizedColumns, tableName, RecordType.Generic);


                // With no criteria the query ends after the FROM part, with no WHERE and no
                // semicolon.
                if (queryLines.Count > 0)
                {
                    conditionPart = " WHERE ";
                    for (var i = 0; i < queryLines.Count; i++)
                    {
                        var queryLine = queryLines[i];
                        GenericField genericField = null;
                        var displayName = "";

                        var filtered = false;

                        var searchDate = default(DateTime);

                        // PrepareValue doubles apostrophes and turns "*" into "%", so "O'Brien*"
                        // becomes "O''Brien%". Despite its name, this string carries the value for
                        // every field type, not just dates.
                        var searchDateStr = PrepareValue(queryLine.Value);
                        genericField = GetActField(queryLine, tableName);

                        if (genericField == null)
                        {
                            throw new Exception("Field not found: " + queryLine.FieldName);
                        }

                        // A field with no alias falls back to its display name with spaces
                        // removed, so "Last Name" becomes [LastName].
                        if ((genericField != null) && genericField.FieldAlias == null)
                        {
                            displayName = genericField.FieldDisplayName.Replace(" ", "");
                        }
                        else
                        {
                            displayName = genericField.FieldAlias;
                        }

                        // Opening brackets are written before the condition so that the caller can
                        // group lines, e.g. "(" on one line and ")" on a later one.
                        conditionPart = conditionPart + queryLines[i].LBracket;

                        // Date-like fields work out searchDate first. The words now, tomorrow and
                        // yesterday (any case) set filtered and use the current clock. The
                        // comparison operators listed below parse the value instead.
                        if ((genericField.FieldType == GenericFieldType.AnnualEvent)
                            || (genericField.FieldType == GenericFieldType.Date)
                            || (genericField.FieldType == GenericFieldType.DateTime))
                        {
                            if (queryLine.Value.ToLower() == "now")
                            {
                                searchDate = DateTime.Now;
                                filtered = true;
                            }
                            else if (queryLine.Value.ToLower() == "tomorrow")
                            {
                                searchDate = DateTime.Now + TimeSpan.FromDays(1);
                                filtered = true;
                            }
                            else if (queryLine.Value.ToLower() == "yesterday")
                            {
                                searchDate = DateTime.Now - TimeSpan.FromDays(1);
                                filtered = true;
                            }
                            else if (queryLine.OperatorObject.Operator == QueryOperatorEnum.GreaterThan ||
                                queryLine.OperatorObject.Operator == QueryOperatorEnum.GreaterThanOrEqualTo ||
                                queryLine.OperatorObject.Operator == QueryOperatorEnum.LessThanOrEqualTo ||
                                queryLine.OperatorObject.Operator == QueryOperatorEnum.LessThan ||
                                queryLine.OperatorObject.Operator == QueryOperatorEnum.NotEqualTo ||
                                queryLine.OperatorObject.Operator == QueryOperatorEnum.EqualTo ||
                                queryLine.OperatorObject.Operator == QueryOperatorEnum.GreaterThenDate ||
                                queryLine.OperatorObject.Operator == QueryOperatorEnum.LessThenDate)
                            {
                                try
                                {
                                    // ParseExact tries every date/time pattern of the current
                                    // thread culture, so the accepted input follows the user's
                                    // regional settings.
                                    var formats = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.GetAllDateTimePatterns();

                                    searchDate =  DateTime.ParseExact(searchDateStr, formats,
                                        System.Threading.Thread.CurrentThread.CurrentCulture, DateTimeStyles.AssumeLocal);
                                }
                                catch(Exception ex)
                                {
                                    // The parse error is logged in full, then rethrown as a new
                                    // Exception carrying only the original message.
                                    Logger.Instance.Log("Date parse failed" + ex.ToString(), LogLevel.Error);
                                    throw new Exception(ex.Message);
                                }
                            }
                        }

                        // Decimal and currency values are parsed and printed again in the current
                        // culture, which normalizes the text; with an en-US culture, "007.50"
                        // becomes "7.50". An empty value becomes the text "NULL", and unparseable
                        // text throws FormatException.
                        if (genericField.FieldType == GenericFieldType.Decimal ||
                            genericField.FieldType == GenericFieldType.Currency)
                        {
                            if (!string.IsNullOrEmpty(queryLine.Value))
                            {
                                searchDateStr = decimal.Parse(searchDateStr).ToString();
                            }
                            else
                            {
                                searchDateStr = "NULL";
                            }

                        }

                        switch (queryLine.OperatorObject.Operator)
                        {
                            case QueryOperatorEnum.EqualTo:
                                // filtered is set only for the now/tomorrow/yesterday words on
                                // date-like fields, so searchDate holds the current clock shifted
                                // by zero or one day.
                                if (filtered)
                                {
                                    // Matches on year, month and day separately, so the time part
                                    // of a DateTime column is ignored; month and day are written
                                    // with two digits, like 03 and 05.
                                    if ((genericField.FieldType == GenericFieldType.DateTime)
                                        || (genericField.FieldType == GenericFieldType.Date))
                                    {
                                        conditionPart = conditionPart + "(DATEPART(year, [" + displayName + "]) = " +
                                                        searchDate.ToString("yyyy") + " AND DATEPART(month, [" + displayName + "]) = " +
                                                        searchDate.ToString("MM") + " AND DATEPART(day, [" + displayName + "]) = " +
                                                        searchDate.ToString("dd") + ")";
                                    }
                                    else if (genericField.FieldType == GenericFieldType.AnnualEvent)
                                    {
                                        // Annual events compare only month and day, so the same
                                        // day matches in any year.
                                        Logger.Instance.Log("Date. day :" + searchDate.Day + " ,Date. month:" + searchDate.Month);
                                        conditionPart = conditionPart + "(DATEPART(month, [" + displayName + "]) = " +
                                                        searchDate.ToString("MM") + " AND DATEPART(day, [" + displayName + "]) = " +
                                                        searchDate.ToString("dd") + ")";
                                    }
                                    else
                                    {
                                        conditionPart = conditionPart + "(DATEPART(year, [" + displayName + "]) = " +
                                                        searchDate.ToString("yyyy") + " AND DATEPART(month, [" + displayName + "]) = " +
                                                        searchDate.ToString("MM") + " AND DATEPART(day, [" + displayName + "]) = " +
                                                        searchDate.ToString("dd") + ")";
                                    }
                                }
                                else if ((genericField.FieldType == GenericFieldType.DateTime)
                                         || (genericField.FieldType == GenericFieldType.Date))
                                {
                                    // Here searchDate came from ParseExact above, since EqualTo is
                                    // one of the operators that parse the value.
                                    conditionPart = conditionPart + "(DATEPART(year, [" + displayName + "]) = " +
                                                    searchDate.ToString("yyyy") + " AND DATEPART(month, [" + displayName + "]) = " +
                                                    searchDate.ToString("MM") + " AND DATEPART(day, [" + displayName + "]) = " +
                                                    searchDate.ToString("dd") + ")";
                                }
                                else if (genericField.FieldType == GenericFieldType.AnnualEvent)
                                {
                                    Logger.Instance.Log("Date. day :" + searchDate.Day + " ,Date. month:" + searchDate.Month);
                                    conditionPart = conditionPart + "(DATEPART(month, [" + displayName + "]) = " +
                                                    searchDate.ToString("MM") + " AND DATEPART(day, [" + displayName + "]) = " +
                                                    searchDate.ToString("dd") + ")";
                                }
                                else
                                {
                                    // Non-date fields are compared with a quoted literal; number
                                    // and currency values are quoted too and left to the database
                                    // to convert.
                                    conditionPart = conditionPart + "[" + displayName + "] = '" + searchDateStr + "'";

                                }

                                break;

                            case QueryOperatorEnum.NotEqualTo:
                                // The text opened here is closed by the " OR ... IS NULL)"
                                // appended after the branches, giving "(NOT (...) OR [field] IS
                                // NULL)". Rows with no value therefore count as not equal.
                                if (filtered)
                                {
                                    conditionPart = conditionPart + "(NOT (DATEPART(year, [" + displayName + "]) = " +
                                                    searchDate.ToString("yyyy") + " AND DATEPART(month, [" + displayName + "]) = " +
                                                    searchDate.ToString("MM") + " AND DATEPART(day, [" + displayName + "]) = " +
                                                    searchDate.ToString("dd") + ")";
                                }
                                else if ((genericField.FieldType == GenericFieldType.DateTime)
                                         || (genericField.FieldType == GenericFieldType.Date))
                                {
                                    DateTime.Parse(queryLine.Value);

                                    conditionPart = conditionPart + "(NOT (DATEPART(year, [" + displayName + "]) = " +
                                                    searchDate.ToString("yyyy") + " AND DATEPART(month, [" + displayName + "]) = " +
                                                    searchDate.ToString("MM") + " AND DATEPART(day, [" + displayName + "]) = " +
                                                    searchDate.ToString("dd") + ")";
                                }
                                else
                                {
                                    conditionPart = conditionPart + "([" + displayName + "] <> '" + searchDateStr + "'";

                                }

                                conditionPart = conditionPart + " OR [" + displayName + "] IS NULL)";
                                break;

                            // The "%" wildcards surround the value; any "*" typed by the user has
                            // already become "%", so it acts as an extra wildcard.
                            case QueryOperatorEnum.Contains:
                                conditionPart = conditionPart + "[" + displayName + "] LIKE '%" + searchDateStr + "%'";
                                break;

                            // Rows with a null field are included, because NOT LIKE alone would
                            // not match them.
                            case QueryOperatorEnum.DoesNotContain:
                                conditionPart = conditionPart + "([" + displayName + "] IS NULL OR [" + displayName +
                                                "] NOT LIKE '%" + searchDateStr + "%')";
                                break;

                            case QueryOperatorEnum.StartsWith:
                                conditionPart = conditionPart + "[" + displayName + "] LIKE '" + searchDateStr + "%'";
                                break;

                            case QueryOperatorEnum.EndsWith:
                                conditionPart = conditionPart + "[" + displayName + "] LIKE '%" + searchDateStr + "'";
                                break;

                            // For numeric types, both null and zero count as empty, so an amount
                            // of 0.00 matches "does not contain data".
                            case QueryOperatorEnum.DoesNotContainData:
                                if (genericField.FieldType == GenericFieldType.Currency ||
                                    genericField.FieldType == GenericFieldType.Number ||
                                    genericField.FieldType == GenericFieldType.Decimal)
                                {
                                    conditionPart = conditionPart + "([" + displayName + "] IS NULL OR ABS([" + displayName + "]) = 0)";
                                }
                                else
                                {
                                    conditionPart = conditionPart + "([" + displayName + "] IS NULL OR LEN([" + displayName + "]) = 0)";
                                }
                                break;

                            // LEN is applied whatever the field type, and the IS NOT NULL check
                            // comes first, so null fields are excluded.
                            case QueryOperatorEnum.ContainsData:
                                conditionPart = conditionPart + "([" + displayName + "] IS NOT NULL AND LEN([" + displayName + "]) > 0)";
                                break;

                            // ToSqlInteger turns a non-integer value into the literal NULL, and "=
                            // NULL" matches no rows under standard SQL null comparison.
                            case QueryOperatorEnum.DayEquals:
                                conditionPart = conditionPart + "(DATEPART(day, [" + displayName + "]) = " + ToSqlInteger(searchDateStr) + ")";
                                break;

                            case QueryOperatorEnum.MonthEquals:
                                conditionPart = conditionPart + "(DATEPART(month, [" + displayName + "]) = " + ToSqlInteger(searchDateStr) + ")";
                                break;

                            // Annual events match on month alone; other dates must also fall in
                            // the current year.
                            case QueryOperatorEnum.CurrentMonth:
                                if (genericField.FieldType == GenericFieldType.AnnualEvent)
                                {
                                    conditionPart = conditionPart + "(DATEPART(month, [" + displayName + "]) = " +
                                                    DateTime.Now.Month + ")";
                                }
                                else
                                {
                                    conditionPart = conditionPart + "(DATEPART(month, [" + displayName + "]) = " +
                                                    DateTime.Now.Month + " AND DATEPART(year, [" + displayName + "]) = " +
                                                    DateTime.Now.Year + ")";
                                }
                                break;

                            // AddMonths handles the year change: in January this gives month 12
                            // together with the previous year.
                            case QueryOperatorEnum.LastMonth:
                                conditionPart = conditionPart + "(DATEPART(month, [" + displayName + "]) = " +
                                                DateTime.Now.AddMonths(-1).Month + (genericField.FieldType == GenericFieldType.AnnualEvent ? "" :
                                                " AND DATEPART(year, [" + displayName + "]) = " + DateTime.Now.AddMonths(-1).Year) + ")";
                                break;

                            // In December this gives month 1 together with the next year; annual
                            // events again skip the year check.
                            case QueryOperatorEnum.NextMonth:
                                conditionPart = conditionPart + "(DATEPART(month, [" + displayName + "]) = " +
                                                DateTime.Now.AddMonths(1).Month + (genericField.FieldType == GenericFieldType.AnnualEvent ? "" :
                                                " AND DATEPART(year, [" + displayName + "]) = " + DateTime.Now.AddMonths(1).Year) + ")";
                                break;

                            case QueryOperatorEnum.YearEquals:
                                conditionPart = conditionPart + "(DATEPART(year, [" + displayName + "]) = " + ToSqlInteger(searchDateStr) + ")";
                                break;

                            case QueryOperatorEnum.CurrentYear:
                                conditionPart = conditionPart + "(DATEPART(year, [" + displayName + "]) = " +
                                                DateTime.Now.Year + ")";
                                break;

                            case QueryOperatorEnum.LastYear:
                                conditionPart = conditionPart + "(DATEPART(year, [" + displayName + "]) = " +
                                                DateTime.Now.AddYears(-1).Year + ")";
                                break;

                            case QueryOperatorEnum.NextYear:
                                conditionPart = conditionPart + "(DATEPART(year, [" + displayName + "]) = " +
                                                DateTime.Now.AddYears(1).Year + ")";
                                break;

                            // For annual events, the test is "a later day in the same month, or
                            // any later month", with year ignored. With searchDate in month 6, day
                            // 15, it matches June 16 onward and all of July to December.
                            case QueryOperatorEnum.GreaterThenDate:
                                if (genericField.FieldType == GenericFieldType.AnnualEvent)
                                {
                                    conditionPart = conditionPart + "((DATEPART(day, [" + displayName + "]) > " + searchDate.Day + " AND ";
                                    conditionPart = conditionPart + "(DATEPART(month, [" + displayName + "]) = " + searchDate.Month + ")) OR ";
                                    conditionPart = conditionPart + "(DATEPART(month, [" + displayName + "]) > " + searchDate.Month + "))";
                                }
                                else
                                {
                                    // The yyyy-MM-dd literal stands for midnight of that day, so a
                                    // DateTime value later on the same day already counts as
                                    // greater.
                                    conditionPart = conditionPart + "[" + displayName + "] > '" + searchDate.ToString("yyyy-MM-dd") + "'";
                                }
                                break;

                            case QueryOperatorEnum.LessThenDate:
                                if (genericField.FieldType == GenericFieldType.AnnualEvent)
                                {
                                    conditionPart = conditionPart + "((DATEPART(day, [" + displayName + "]) < " + searchDate.Day + " AND ";
                                    conditionPart = conditionPart + "(DATEPART(month, [" + displayName + "]) = " + searchDate.Month + ")) OR ";
                                    conditionPart = conditionPart + "(DATEPART(month, [" + displayName + "]) < " + searchDate.Month + "))";
                                }
                                else
                                {
                                    conditionPart = conditionPart + "[" + displayName + "] < '" + searchDate.ToString("yyyy-MM-dd") + "'";
                                }
                                break;

                            // For date fields the value was checked by ParseExact above, but the
                            // original prepared text, not searchDate, is what goes into the SQL.
                            case QueryOperatorEnum.GreaterThan:
                                conditionPart = conditionPart + "[" + displayName + "] > '" + searchDateStr + "'";
                                break;

                            case QueryOperatorEnum.GreaterThanOrEqualTo:
                                conditionPart = conditionPart + "[" + displayName + "] >= '" + searchDateStr + "'";
                                break;

                            case QueryOperatorEnum.LessThanOrEqualTo:
                                conditionPart = conditionPart + "[" + displayName + "] <= '" + searchDateStr + "'";
                                break;

                            case QueryOperatorEnum.LessThan:
                                conditionPart = conditionPart + "[" + displayName + "] < '" + searchDateStr + "'";
                                break;

                            // Sets only an upper bound of today plus N days, so past dates also
                            // match. With a value of 7, the condition is "<= the date seven days
                            // from now".
                            case QueryOperatorEnum.DaysAfterToday:
                                try
                                {
                                    var days = int.Parse(queryLine.Value);
                                    var after = DateTime.Now + TimeSpan.FromDays(days);
                                    conditionPart = conditionPart + "[" + displayName + "] <= '" +
                                                    after.ToString("yyyy-MM-dd") + "'" + Environment.NewLine;
                                }
                                catch (Exception e)
                                {
                                    // A non-integer value ends the whole query build with this
                                    // message, which the outer catch logs and rethrows.
                                    throw new Exception("Cannot convert to int" + e.Message);
                                }

                                break;

                            case QueryOperatorEnum.WithinLast:
                                try
                                {
                                    if (genericField.FieldType == GenericFieldType.AnnualEvent)
                                    {
                                        var days = int.Parse(queryLine.Value);
                                        // The day-of-year test builds this year's date from the
                                        // field's month and day. The printed expression "365 -
                                        // (365 - days)" reduces to days; with 30 it reads ">= 365
                                        // - 335", that is, day of year 30 or later.
                                        conditionPart = conditionPart + "(DATEPART(dayofyear, DATEFROMPARTS(DATEPART(year, GETDATE()), DATEPART(month, [" + displayName + "]), DATEPART(day, [" + displayName + "]))) >= 365 - " + (365 - days) + ")";
                                    }
                                    else
                                    {
                                        var days = int.Parse(queryLine.Value);
                                        // Runs from 23:59:59 on the day N days ago up to 23:59:59
                                        // today.
                                        var startDate = DateTime.Now - TimeSpan.FromDays(days);
                                        var timeSuffix = " 23:59:59";
                                        conditionPart = conditionPart + "[" + displayName + "] >= '" + startDate.ToString("yyyy-MM-dd") + timeSuffix + "' AND [" +
                                                        displayName + "] <= '" + DateTime.Now.ToString("yyyy-MM-dd") + timeSuffix + "'";
                                    }
                                }
                                catch (Exception e)
                                {
                                    throw new Exception("Cannot convert to int" + e.Message);
                                }

                                break;

                            case QueryOperatorEnum.WithinNext:
                                try
                                {
                                    if (genericField.FieldType == GenericFieldType.AnnualEvent)
                                    {
                                        var days = int.Parse(queryLine.Value);
                                        // Annual events compare the day-of-year of this year's
                                        // occurrence with the number of days given; a value of 30
                                        // matches day-of-year 30 onward.
                                        conditionPart = conditionPart + "(DATEPART(dayofyear, DATEFROMPARTS(DATEPART(year, GETDATE()), DATEPART(month, [" + displayName + "]), DATEPART(day, [" + displayName + "]))) >= " + days + ")";
                                    }
                                    else
                                    {
                                        var days = int.Parse(queryLine.Value);
                                        var after = DateTime.Now + TimeSpan.FromDays(days);
                                        // Both bounds are date-only literals, so the range runs
                                        // from midnight today to midnight on the day N days ahead.
                                        conditionPart = conditionPart + "[" + displayName + "] <= '" + after.ToString("yyyy-MM-dd") + "' AND [" +
                                                        displayName + "] >= '" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                                    }
                                }
                                catch (Exception e)
                                {
                                    throw new Exception("Cannot convert to int" + e.Message);
                                }

                                break;
                            case QueryOperatorEnum.DaysBeforeToday:
                                // This case has no local try: a non-integer value throws
                                // FormatException, which the outer catch logs and rethrows. It
                                // sets only a lower bound, so future dates also match.
                                var days1 = int.Parse(searchDateStr);
                                var before = (DateTime.Now - TimeSpan.FromDays(days1));
                                conditionPart = conditionPart + "[" + displayName + "] >= '" +
                                                before.ToString("yyyy-MM-dd") + "'" + Environment.NewLine;
                                break;
                            default:
                                // Any operator not handled above stops the build; OperatorObject
                                // is null-checked only here, for the message.
                                throw new Exception("Not support operator" + queryLine.OperatorObject?.ToString());
                        }

                        // Closing brackets follow the condition, matching any LBracket written on
                        // this or an earlier line.
                        conditionPart += queryLines[i].RBracket;

                        // The connector stored on line i joins it to line i+1, so the last line's
                        // AndOr is never used. An empty connector means "And"; for example, three
                        // lines with AndOr "Or", null and null give "A Or B And C".
                        if (queryLines.Count > 1)
                        {
                            if (i < queryLines.Count - 1)
                            {
                                var andOr = queryLines[i].AndOr;

                                if (string.IsNullOrEmpty(andOr))
                                {
                                    andOr = "And";
                                }

                                conditionPart = conditionPart + " " + andOr;
                            }
                        }

                    }


                    // Every WHERE clause ends the statement with a semicolon.
                    conditionPart += "; ";

                    strQuery += conditionPart;

                }
                
            }
            catch (Exception e)
            {
                // A bare throw keeps the original exception and stack trace after logging.
                Logger.Instance.Log(e.ToString());
                throw;
            }
            return strQuery;
        }

        /// <summary>
        /// Accepts the integer forms int.TryParse allows, including surrounding spaces, so " 7"
        /// gives "7"; anything else, such as "seven" or an empty string, gives the SQL literal
        /// NULL.
        /// </summary>
        private static string ToSqlInteger(string value)
        {
            return int.TryParse(value, out var number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// Null becomes an empty string. Otherwise apostrophes are doubled so the value can sit
        /// inside a quoted SQL literal, and "*" is mapped to the SQL "%" wildcard.
        /// </summary>
        private string PrepareValue(string value)
        {
            if (value == null)
            {
                return "";
            }

            return value.Replace("'", "''").Replace("*", "%");
        }


        #endregion
        #endregion



    }




}
