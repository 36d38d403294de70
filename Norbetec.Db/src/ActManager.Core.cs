using Act.Framework;
using AWAI.Framework;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Db.Sdk;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Threading;

namespace Norbetec.Db
{
    /// <summary>
    /// Core of the Act! façade: the one instance, the two back ends (the Act! SDK and the web-API
    /// client) chosen at login, and the schema read once the connection is made.
    /// </summary>
    public sealed partial class ActManager
    {
        #region Fields

        // Assigned by the static constructor.
        static SdkLookupEngine sdkLookupEngine;
        static object initLock;
        static object sdkLock;
        static object oleDbLock;
        static object frameworkLock;
        static ActFramework actFramework;
        static ActManager instance;
        static bool isInitialized;
        static AWAIFramework awaiFramework;
        static KQC.Logging.Logger logger;
        static OleDbConnection oleDbConnection;

        // Pick lists read once per connection; Initialize clears them.
        List<string> AllHistoryTypes;
        List<string> AllActivityTypes;
        List<string> AllPriorities;
        List<string> AllUsers;

        #endregion

        #region Properties

        /// <summary>
        /// The one ActManager; the desktop program and the service share it.
        /// </summary>
        public static ActManager Instance
        {
            get
            {
                Monitor.Enter(initLock);
                try
                {
                    if (instance == null)
                        instance = new ActManager();
                    return instance;
                }
                finally
                {
                    ExitMonitor(initLock);
                }
            }
        }

        /// <summary>
        /// The Act! SDK framework, created on first use.
        /// </summary>
        internal static ActFramework ActFwk
        {
            get
            {
                lock (frameworkLock)
                {
                    if (actFramework == null)
                        actFramework = new ActFramework();
                    return actFramework;
                }
            }
        }

        /// <summary>
        /// The back end chosen at the last login.
        /// </summary>
        public ActConnectionType ActConnectionType { get; private set; }

        public ActConnectionType ConnectionType => ActConnectionType;

        public bool IsLoggedIn { get; private set; }

        public List<GenericCustomTable> CustomTables { get; private set; }

        /// <summary>
        /// Fields per table; the keys are the table names in upper case, looked up ignoring case.
        /// </summary>
        public Dictionary<string, List<GenericField>> DatabaseFields { get; private set; }

        /// <summary>
        /// The database named at login: the file for the SDK, the database name for the web API.
        /// </summary>
        public string CurrentDatabase { get; private set; }

        /// <summary>
        /// The id of the logged-in user's own contact record (My Record).
        /// </summary>
        public Guid CurrentUserId => ActConnectionType == ActConnectionType.Sdk
            ? ((Act.Framework.Contacts.Contact)GetUserContact(GetCurrentUser(ActFwk))).ID
            : awaiFramework.GetUserByID(GetCurrentUserId(awaiFramework)).Recordid;

        /// <summary>
        /// The version of the local database, or the one the web API reports.
        /// </summary>
        public string DatabaseVersion => ActConnectionType == ActConnectionType.Sdk ? ActFwk.CurrentDatabase.Version : GetApiVersion();

        #endregion

        ActManager()
        {
        }

        /// <summary>
        /// Reads the schema of the database logged in to: for the SDK it first opens the OLE DB
        /// connection and hands it to the SQL lookup engine; then the custom tables and the fields
        /// of every table are loaded and the cached pick lists dropped.
        /// </summary>
        public void Initialize()
        {
            Monitor.Enter(initLock);
            try
            {
                if (ActConnectionType == ActConnectionType.Sdk)
                {
                    lock (oleDbLock)
                    {
                        oleDbConnection = (OleDbConnection)GetOleDbConnection(ActFwk);
                        if (GetConnectionState(oleDbConnection) != ConnectionState.Open)
                            OpenConnection(oleDbConnection);
                    }
                    lock (sdkLock)
                    {
                        sdkLookupEngine = (SdkLookupEngine)GetSdkInstance();
                        InitializeSdkEngine(sdkLookupEngine, oleDbConnection);
                    }
                }

                AllHistoryTypes = AllActivityTypes = AllPriorities = AllUsers = null;
                LoadCustomTables();
                LoadDatabaseFields();
                isInitialized = true;
            }
            finally
            {
                ExitMonitor(initLock);
            }
        }

        /// <summary>
        /// The merge table of one e-mail: the columns of CreateMergeTableNoData filled from the
        /// contact, opportunity and custom record (custom table named by tableName), plus the
        /// sender's own record (USER.) and the activity (ACTIVITY.). The last argument is not read.
        /// </summary>
        public DataTable CreateMergeTable(GenericEntity user, GenericEntity contact, GenericEntity opportunity, GenericEntity customEntity, string tableName, GenericActivity activity, object options)
        {
            DataTable result = CreateMergeTableNoData();
            if (result.Rows.Count == 0)
                return result;

            foreach (GenericField field in DatabaseFields["CONTACT"])
            {
                SetMergeValue(result, (string)GetStringResource(90) + field.FieldDisplayName.ToUpper(), contact, field);
                SetMergeValue(result, "USER." + field.FieldDisplayName.ToUpper(), user, field);
            }
            foreach (GenericField field in DatabaseFields["OPPORTUNITY"])
                SetMergeValue(result, (string)GetStringResource(122) + field.FieldDisplayName.ToUpper(), opportunity, field);
            GenericCustomTable table = CustomTables.Find(t => string.Equals(t.TableName, tableName, StringComparison.OrdinalIgnoreCase));
            if (table != null)
                foreach (GenericField field in DatabaseFields[table.TableName])
                    SetMergeValue(result, table.DisplayName.ToUpper() + ".CE." + field.FieldDisplayName.ToUpper(), customEntity, field);
            foreach (string name in Enum.GetNames(typeof(Norbetec.Config.Enums.ActivityFieldEnum)))
            {
                if (name != "Null")
                    SetMergeValue(result, "ACTIVITY." + name.ToUpper(), GetActvityFieldValue(name, activity));
            }
            return result;
        }

        /// <summary>
        /// Sample merge data for the template editor: the user's own record as user and contact,
        /// and the first opportunity.
        /// </summary>
        public DataTable GetSampleData()
        {
            GenericEntity me = BuildCurrentEntity();
            return CreateMergeTable(me, me, LoadFirstOpportunity(), null, null, null, null);
        }

        /// <summary>
        /// Writes the entity's formatted value of the field into the column, adding the column if
        /// the table has none of that name; a missing entity leaves an empty text.
        /// </summary>
        void SetMergeValue(DataTable table, string column, GenericEntity entity, GenericField field)
        {
            SetMergeValue(table, column, entity?.GetValueByFieldAliasName(field.FieldAlias));
        }

        void SetMergeValue(DataTable table, string column, object value)
        {
            if (!table.Columns.Contains(column))
                table.Columns.Add(column);
            table.Rows[0][column] = value?.ToString() ?? "";
        }
    }
}
