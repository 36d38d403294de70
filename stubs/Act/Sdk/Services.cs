// Stand-in for the Act! SDK: histories, users, teams, calendar delegates, supplemental files (templates, attachments)
// and remote (synchronised) databases of a local Act! database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Act.Framework.Contacts;
using Act.Framework.SupplementalFiles;
using Act.Stubs;

namespace Act.Framework.Histories
{
    public class HistoryType
    {
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public bool IsActive { get; internal set; }
    }

    public class HistorySortCriteria { }

    /// <summary>A history; a new one (from CreateHistory) is added to the database by its first Update().</summary>
    public class History
    {
        readonly ActFramework fw;
        internal readonly StoreHistory Rec;
        internal History(ActFramework fw, StoreHistory rec) { this.fw = fw; Rec = rec; }

        public Guid ID => Rec.Id;
        public DateTime StartTime => Rec.Start;
        public string Duration => (Rec.End - Rec.Start).ToString(@"hh\:mm");
        public string ManageUserName => fw.Store.User(Rec.Manager)?.DisplayName ?? Rec.Manager;
        public string Regarding => Rec.Regarding;
        public HistoryType HistoryType => fw.Histories.GetHistoryTypes(false, true).FirstOrDefault(t => string.Equals(t.Name, Rec.Type, StringComparison.OrdinalIgnoreCase));
        public Attachment Attachment { get; set; }

        public void Update()
        {
            var store = fw.Store;
            lock (store)
            {
                if (Attachment != null)
                {
                    Rec.AttachmentName = Attachment.DisplayName;
                    Rec.Attachment = Attachment.Data;
                }
                Rec.Edited = DateTime.Now;
                store.Histories.RemoveAll(h => h.Id == Rec.Id);
                store.Histories.Add(Rec);
            }
            store.Save();
        }
    }

    public class HistoryList : List<History> { }

    public class HistoryManager
    {
        readonly ActFramework fw;
        internal HistoryManager(ActFramework fw) { this.fw = fw; }

        public HistoryType[] GetHistoryTypes() => GetHistoryTypes(false, false);

        /// <summary>The history types (the database keeps no system types, so the first flag changes nothing).</summary>
        public HistoryType[] GetHistoryTypes(bool includeSystem, bool includeInactive) =>
            fw.Store.HistoryTypes.Where(t => includeInactive || t.Active)
              .Select(t => new HistoryType { Name = t.Name, Description = t.Description ?? t.Name, IsActive = t.Active }).ToArray();

        /// <summary>A new history for the contact, recorded by the current user; it is stored by Update().</summary>
        public History CreateHistory(Contact contact, Guid id, HistoryType type, bool isPrivate, DateTime start, DateTime end, string regarding, string details) =>
            new History(fw, new StoreHistory
            {
                Id = id == Guid.Empty ? Guid.NewGuid() : id,
                Created = DateTime.Now,
                Creator = fw.CurrentUser.UserLogOn,
                Manager = fw.CurrentUser.UserLogOn,
                Contacts = new List<Guid> { contact.ID },
                Type = type?.Name,
                Private = isPrivate,
                Start = start,
                End = end,
                Regarding = regarding,
                Details = details
            });

        /// <summary>The histories that meet every filter.</summary>
        public HistoryList GetHistories(HistorySortCriteria[] sort, IFilterCriteria[] filters)
        {
            var store = fw.Store;
            var list = new HistoryList();
            list.AddRange(store.Histories.Where(h => filters.All(f => f is StaticTextFilterCriteria text ? text.Matches(store, null, h) : throw new NotSupportedException(f?.GetType().Name)))
                          .Select(h => new History(fw, h) { Attachment = h.AttachmentName == null ? null : new Attachment { DisplayName = h.AttachmentName, Data = h.Attachment } }));
            return list;
        }
    }
}

namespace Act.Framework.Users
{
    public class User
    {
        readonly ActFramework fw;
        readonly StoreUser user;
        internal User(ActFramework fw, StoreUser user) { this.fw = fw; this.user = user; }

        public Guid ID => user.Id;
        public string UserLogOn => user.Login;
        public string Login => user.Login;
        public string DisplayName => user.DisplayName;
        public DateTime LastLogOnDate => user.LastLogOn;
        /// <summary>The user's own contact record.</summary>
        public Contact Contact => fw.Contacts.GetContactsByID(null, user.ContactId).FirstOrDefault() as Contact;
        public override string ToString() => DisplayName;
    }

    public class UserManager
    {
        readonly ActFramework fw;
        internal UserManager(ActFramework fw) { this.fw = fw; }

        public User[] Users => fw.Store.Users.Select(u => new User(fw, u)).ToArray();
        public User[] GetUsers() => Users;
        public User[] ActiveUsers => fw.Store.Users.Where(u => string.Equals(u.Status, "Active", StringComparison.OrdinalIgnoreCase)).Select(u => new User(fw, u)).ToArray();
        /// <summary>The users the current user may schedule for: the active users.</summary>
        public User[] GetManagedUsers() => ActiveUsers;
    }
}

namespace Act.Framework.Teams
{
    public class Team
    {
        public Guid ID { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
    }

    public class TeamManager
    {
        readonly ActFramework fw;
        internal TeamManager(ActFramework fw) { this.fw = fw; }

        public Team[] Teams => fw.Store.Teams.Select(t => new Team { ID = t.Id, Name = t.Name, Description = t.Description }).ToArray();
    }
}

namespace Act.Framework.CalendarDelegates
{
    /// <summary>The user whose calendar an activity is put on.</summary>
    public class CalendarDelegateGrantor
    {
        public Guid AccessorId { get; internal set; }
        public string Name { get; internal set; }
    }

    public class CalendarDelegateManager
    {
        readonly ActFramework fw;
        internal CalendarDelegateManager(ActFramework fw) { this.fw = fw; }

        /// <summary>The grantor for a user id, or null for an unknown user.</summary>
        public CalendarDelegateGrantor GetGrantorByAccessorId(Guid accessorId)
        {
            var user = fw.Store.User(accessorId);
            return user == null ? null : new CalendarDelegateGrantor { AccessorId = user.Id, Name = user.Login };
        }
    }
}

namespace Act.Framework.SupplementalFiles
{
    public enum SupplementalType { LetterTemplate }

    public enum AttachmentMate { FileFromLocalFilesystem }

    public class Attachment
    {
        public string DisplayName { get; internal set; }
        public string FileName { get; internal set; }
        internal byte[] Data;
    }

    public class Workgroup
    {
        readonly ActFramework fw;
        internal Workgroup(ActFramework fw) { this.fw = fw; }

        /// <summary>The folder of the database's letter templates (templateFolder, beside the database file), created when asked.</summary>
        public string GetTypePath(SupplementalType type, bool create)
        {
            var path = fw.Store.TemplatePath();
            if (create)
                Directory.CreateDirectory(path);
            return path;
        }
    }

    public class SupplementalFileManager
    {
        readonly ActFramework fw;
        internal SupplementalFileManager(ActFramework fw) { this.fw = fw; Workgroup = new Workgroup(fw); }

        public Workgroup Workgroup { get; }

        /// <summary>An attachment holding a copy of the file (or only its path, for a shortcut).</summary>
        public Attachment CreateAttachment(AttachmentMate mate, string path, string displayName, bool isShortcut) =>
            new Attachment { DisplayName = displayName, FileName = path, Data = isShortcut ? null : File.ReadAllBytes(path) };
    }
}

namespace Act.Framework.Synchronization
{
    public class RemoteSyncDatabase
    {
        public string DBName { get; internal set; }
        public DateTime LastSuccessSyncDate { get; internal set; }
    }

    public class SynchronizationManager
    {
        readonly ActFramework fw;
        internal SynchronizationManager(ActFramework fw) { this.fw = fw; }

        public RemoteSyncDatabase[] GetAllRemoteSyncDBs() =>
            fw.Store.RemoteDatabases.Select(r => new RemoteSyncDatabase { DBName = r.Name, LastSuccessSyncDate = r.LastSync }).ToArray();
    }
}
