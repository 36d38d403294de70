// Stand-in for the Act! SDK: the framework object that logs on to a local Act! database and hands out its managers.
// The "database" is the JSON file that the user names at log-on (see ActStore.cs for its format).
using System;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;
using Act.Framework.Activities;
using Act.Framework.CalendarDelegates;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.Framework.CustomEntities;
using Act.Framework.Groups;
using Act.Framework.Histories;
using Act.Framework.Opportunities;
using Act.Framework.PickLists;
using Act.Framework.SupplementalFiles;
using Act.Framework.Synchronization;
using Act.Framework.Teams;
using Act.Framework.Users;
using Act.Stubs;

namespace Act.Framework
{
    public class ActFramework
    {
        ActStore store;
        OleDbConnection oleDb;

        public ActFramework()
        {
            Contacts = new ContactManager(this);
            Companies = new CompanyManager(this);
            Groups = new GroupManager(this);
            Opportunities = new OpportunityManager(this);
            CustomEntities = new CustomEntityManager(this);
            PickLists = new PickListManager(this);
            SupplementalFileManager = new SupplementalFileManager(this);
            SynchronizationManager = new SynchronizationManager(this);
            Histories = new HistoryManager(this);
            Activities = new ActivityManager(this);
            Users = new UserManager(this);
            Teams = new TeamManager(this);
            CalendarDelegates = new CalendarDelegateManager(this);
        }

        /// <summary>The open database as it is now; every manager call before a successful log-on fails.</summary>
        internal ActStore Store => store?.Current() ?? throw new InvalidOperationException("Not logged on to an Act! database.");

        public ContactManager Contacts { get; }
        public CompanyManager Companies { get; }
        public GroupManager Groups { get; }
        public OpportunityManager Opportunities { get; }
        public CustomEntityManager CustomEntities { get; }
        public PickListManager PickLists { get; }
        public SupplementalFileManager SupplementalFileManager { get; }
        public SynchronizationManager SynchronizationManager { get; }
        public HistoryManager Histories { get; }
        public ActivityManager Activities { get; }
        public UserManager Users { get; }
        public TeamManager Teams { get; }
        public CalendarDelegateManager CalendarDelegates { get; }

        public User CurrentUser { get; private set; }
        public ActDatabase CurrentDatabase { get; private set; }

        /// <summary>An OLE DB connection to the database file, not opened (the stand-in runs no SQL). Mono has no OLE DB:
        /// there this throws before a connection object is made, as one that fails to construct ends the process when finalized.</summary>
        public OleDbConnection CurrentACTOLEDB2 =>
            oleDb ?? (oleDb = Type.GetType("Mono.Runtime") != null
                ? throw new PlatformNotSupportedException("OLE DB is not available under Mono.")
                : new OleDbConnection("Data Source=" + Store.FilePath));

        /// <summary>Opens the database file and logs the user on. A file that cannot be read because another
        /// program holds it gives LockedDatabaseException; a wrong user name or password gives UnauthorizedAccessException.</summary>
        public void LogOn(string databaseFile, string userName, string password)
        {
            ActStore opened;
            try
            {
                opened = ActStore.Open(databaseFile);
            }
            catch (IOException ex) when (!(ex is FileNotFoundException) && !(ex is DirectoryNotFoundException))
            {
                throw new LockedDatabaseException(ex.Message, ex);
            }
            var user = opened.Check(userName, password);
            if (user == null || !string.Equals(user.Status, "Active", StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException("The user name or password is not valid for this database.");
            store = opened;
            oleDb = null;
            CurrentUser = new User(this, user);
            CurrentDatabase = new ActDatabase(store);
        }
    }

    /// <summary>The open database: name (file name), file path and version (meta "Version").</summary>
    public class ActDatabase
    {
        internal ActDatabase(ActStore store)
        {
            FilePath = store.FilePath;
            Name = Path.GetFileNameWithoutExtension(FilePath);
            store.Meta.TryGetValue("Version", out var version);
            Version = version;
        }

        public string Name { get; }
        public string FilePath { get; }
        public string Version { get; }
        public override string ToString() => Name;
    }

    public class LockedDatabaseException : Exception
    {
        public LockedDatabaseException(string message, Exception inner) : base(message, inner) { }
    }

    public interface IFilterCriteria { }

    /// <summary>A filter written as text; the stand-in understands the form <c>Column = 'value'</c>.</summary>
    public class StaticTextFilterCriteria : IFilterCriteria
    {
        public StaticTextFilterCriteria(string text) { Text = text; }
        public string Text { get; }

        internal bool Matches(ActStore store, string entity, Stubs.StoreRecord rec)
        {
            var m = Regex.Match(Text ?? "", @"^\s*\[?(\w+)\]?\s*=\s*'([^']*)'\s*$");
            if (!m.Success)
                throw new NotSupportedException("Filter text not understood: " + Text);
            return ActStore.Compare(store.Value(entity, rec, m.Groups[1].Value), m.Groups[2].Value, true) == 0;
        }
    }

    public abstract class ComparisonFilterCriteria
    {
        public enum Operation { EqualTo, NotEqualTo }
    }

    public abstract class FilterClause
    {
        public enum LogicalConnector { And, Or }
    }
}

namespace Act.Shared.Collections
{
    /// <summary>Sort order of a query; the stand-in returns records in the order asked for (by id) or stored.</summary>
    public class SortCriteria { }
}
