// Stand-in for the Act! database that the Act! SDK and the Act! web API read and write.
// The whole database is one JSON file, loaded into memory at log-on, read again when another program has changed it,
// and written back after every change.
// Top-level keys (camelCase): about (free text), meta (e.g. {"Version": "..."}), templateFolder, users, teams, fields (schema per entity:
// "Contact", "Company", "Group", "Opportunity" and each custom table name), customTables, contacts, companies, groups,
// opportunities, customRecords (table name -> records), activityTypes, priorities, activities, historyTypes, histories,
// remoteDatabases. A record is {id, created, edited, creator, manager, contacts: [contact ids], access, accessors, fields:
// {field name: value}}. Field types are the Act! field type names (Character, Email, Date, AnnualEvent, Number, ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Act.Stubs
{
    internal sealed class ActStore
    {
        /// <summary>Free text saying what the database is.</summary>
        public string About { get; set; }
        public Dictionary<string, string> Meta { get; set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string TemplateFolder { get; set; }
        public List<StoreUser> Users { get; set; } = new List<StoreUser>();
        public List<StoreTeam> Teams { get; set; } = new List<StoreTeam>();
        public Dictionary<string, List<StoreField>> Fields { get; set; } = new Dictionary<string, List<StoreField>>(StringComparer.OrdinalIgnoreCase);
        public List<StoreTable> CustomTables { get; set; } = new List<StoreTable>();
        public List<StoreRecord> Contacts { get; set; } = new List<StoreRecord>();
        public List<StoreRecord> Companies { get; set; } = new List<StoreRecord>();
        public List<StoreRecord> Groups { get; set; } = new List<StoreRecord>();
        public List<StoreRecord> Opportunities { get; set; } = new List<StoreRecord>();
        public Dictionary<string, List<StoreRecord>> CustomRecords { get; set; } = new Dictionary<string, List<StoreRecord>>(StringComparer.OrdinalIgnoreCase);
        public List<StoreType> ActivityTypes { get; set; } = new List<StoreType>();
        public List<string> Priorities { get; set; } = new List<string>();
        public List<StoreActivity> Activities { get; set; } = new List<StoreActivity>();
        public List<StoreType> HistoryTypes { get; set; } = new List<StoreType>();
        public List<StoreHistory> Histories { get; set; } = new List<StoreHistory>();
        public List<StoreRemoteDb> RemoteDatabases { get; set; } = new List<StoreRemoteDb>();

        [JsonIgnore] public string FilePath { get; private set; }

        /// <summary>The file's time and length as this store last read or wrote it.</summary>
        (DateTime, long) stamp;

        static JsonSerializerSettings Settings => new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() },
            DateParseHandling = DateParseHandling.None,
            DateFormatString = "yyyy-MM-dd'T'HH:mm:ss",
            NullValueHandling = NullValueHandling.Ignore,
            Formatting = Formatting.Indented
        };

        /// <summary>Reads the database file; a file that another program holds open cannot be read (IOException).</summary>
        public static ActStore Open(string path)
        {
            var store = new ActStore { FilePath = Path.GetFullPath(path) };
            store.stamp = store.FileStamp();
            JsonConvert.PopulateObject(File.ReadAllText(store.FilePath), store, Settings);
            foreach (var entity in store.Fields.Keys)
                foreach (var rec in store.RecordsOf(entity))
                    foreach (var key in rec.Fields.Keys.ToList())
                        rec.Fields[key] = Coerce(store.Field(entity, key), rec.Fields[key]);
            return store;
        }

        public void Save()
        {
            lock (this)
            {
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Settings));
                stamp = FileStamp();
            }
        }

        (DateTime, long) FileStamp()
        {
            var info = new FileInfo(FilePath);
            return info.Exists ? (info.LastWriteTimeUtc, info.Length) : default;
        }

        /// <summary>
        /// This store as the database is now: the file is read again when another program (another
        /// user of the database) has changed it since this store last read or wrote it.
        /// </summary>
        public ActStore Current()
        {
            lock (this)
            {
                if (!stamp.Equals(FileStamp()))
                {
                    var read = Open(FilePath);
                    foreach (var property in GetType().GetProperties())
                        property.SetValue(this, property.GetValue(read));
                    stamp = read.stamp;
                }
            }
            return this;
        }

        public List<StoreField> FieldsOf(string entity) =>
            Fields.TryGetValue(entity ?? "", out var list) ? list : throw new ArgumentException("Unknown table: " + entity);

        public StoreField Field(string entity, string name) =>
            FieldsOf(entity).FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));

        public List<StoreRecord> RecordsOf(string entity)
        {
            switch (entity.ToUpperInvariant())
            {
                case "CONTACT": return Contacts;
                case "COMPANY": return Companies;
                case "GROUP": return Groups;
                case "OPPORTUNITY": return Opportunities;
            }
            if (!CustomRecords.TryGetValue(entity, out var list))
                CustomRecords[entity] = list = new List<StoreRecord>();
            return list;
        }

        public StoreRecord Find(string entity, Guid id) => RecordsOf(entity).FirstOrDefault(r => r.Id == id);

        /// <summary>Finds a record of any table by id; the table name comes back in <paramref name="entity"/>.</summary>
        public StoreRecord FindAny(Guid id, out string entity)
        {
            foreach (var name in Fields.Keys)
            {
                var rec = Find(name, id);
                if (rec != null) { entity = name; return rec; }
            }
            entity = null;
            return null;
        }

        public StoreUser User(Guid id) => Users.FirstOrDefault(u => u.Id == id);
        public StoreUser User(string login) => Users.FirstOrDefault(u => string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase));

        /// <summary>The user named by login and password, or null.</summary>
        public StoreUser Check(string login, string password)
        {
            var user = User(login);
            return user != null && (user.Password ?? "") == (password ?? "") ? user : null;
        }

        /// <summary>A record's name is the value of the first field of its table's schema.</summary>
        public string NameOf(string entity, IDictionary<string, object> values) => Convert.ToString(ValueOf(FieldsOf(entity).FirstOrDefault(), values), CultureInfo.CurrentCulture);

        /// <summary>A record's e-mail address is the value of the first field of type Email.</summary>
        public string EmailOf(string entity, IDictionary<string, object> values) => ValueOf(FieldsOf(entity).FirstOrDefault(f => Kind(f.Type) == 'E'), values) as string;

        static object ValueOf(StoreField field, IDictionary<string, object> values) =>
            field != null && values != null && values.TryGetValue(field.Name, out var value) ? value : null;

        public string TemplatePath() => Path.Combine(Path.GetDirectoryName(FilePath), TemplateFolder ?? "Templates");

        /// <summary>Value of a named column: the system columns of a record, then the fields of its table.</summary>
        public object Value(string entity, StoreRecord rec, string name)
        {
            if (TrySystem(rec, name, out var value))
                return value;
            if (entity == null || Field(entity, name) == null)
                throw new ArgumentException("Unknown field: " + name);
            return rec.Get(name);
        }

        public static bool TrySystem(StoreRecord rec, string name, out object value)
        {
            var h = rec as StoreHistory;
            switch (name.ToUpperInvariant())
            {
                case "ID": value = rec.Id; return true;
                case "CREATED": value = rec.Created; return true;
                case "EDITED": case "LASTMODIFIED": value = rec.Edited; return true;
                case "RECORDOWNER": case "RECORDCREATOR": value = rec.Creator; return true;
                case "RECORDMANAGER": value = rec.Manager; return true;
                case "STARTTIME" when h != null: value = h.Start; return true;
                case "ENDTIME" when h != null: value = h.End; return true;
                case "REGARDING" when h != null: value = h.Regarding; return true;
                case "DETAILS" when h != null: value = h.Details; return true;
            }
            value = null;
            return false;
        }

        /// <summary>Field type class: D date, N whole number, M decimal, B yes/no, E e-mail, S text.</summary>
        public static char Kind(string type)
        {
            switch ((type ?? "").ToUpperInvariant())
            {
                case "DATE": case "DATETIME": case "ANNUALEVENT": case "TIME": return 'D';
                case "NUMBER": case "TINYINT": return 'N';
                case "CURRENCY": case "DECIMAL": return 'M';
                case "YESNO": return 'B';
                case "EMAIL": return 'E';
                default: return 'S';
            }
        }

        /// <summary>Converts a value to the .NET type of the field (unknown fields keep the value as it is).</summary>
        public static object Coerce(StoreField field, object value)
        {
            var kind = Kind(field?.Type);
            if (field == null || value == null || kind == 'S' || kind == 'E')
                return field == null || value == null ? value : Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value is string s && s.Trim() == "")
                return null;
            switch (kind)
            {
                case 'D': return ToDate(value);
                case 'N': return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case 'M': return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                default: return value is string text ? ToBool(text) : Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            }
        }

        static bool ToBool(string text) => text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase) || text.Equals("yes", StringComparison.OrdinalIgnoreCase);

        /// <summary>Reads a date as local time: ISO text (with or without offset), then the current culture's format.</summary>
        public static DateTime ToDate(object value)
        {
            if (value is DateTime d) return d;
            if (value is DateTimeOffset o) return o.LocalDateTime;
            var s = Convert.ToString(value, CultureInfo.InvariantCulture);
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d) ? d : DateTime.Parse(s, CultureInfo.CurrentCulture);
        }

        /// <summary>Compares a stored value with a filter value, as the stored value's type: date, number, yes/no or text.</summary>
        public static int Compare(object stored, string value, bool ignoreCase)
        {
            switch (stored)
            {
                case DateTime d: return d.CompareTo(ToDate(value));
                case bool b: return b.CompareTo(ToBool(value));
                case int _: case long _: case decimal _: case double _:
                    return Convert.ToDecimal(stored, CultureInfo.InvariantCulture).CompareTo(decimal.Parse(value, NumberStyles.Any, CultureInfo.InvariantCulture));
                case Guid g: return string.Compare(g.ToString(), value, StringComparison.OrdinalIgnoreCase);
                default: return string.Compare(Convert.ToString(stored, CultureInfo.InvariantCulture), value, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
            }
        }

        /// <summary>Evaluates conditions joined by and/or with brackets; and binds tighter than or.</summary>
        /// <param name="terms">Per condition: its connector to the one before ('&amp;' or '|'), its brackets and its result.</param>
        public static bool Evaluate(IEnumerable<(char join, string left, bool value, string right)> terms)
        {
            var expr = "";
            foreach (var t in terms)
                expr += (expr.Length == 0 ? "" : t.join.ToString()) + new string('(', (t.left ?? "").Count(c => c == '('))
                        + (t.value ? "T" : "F") + new string(')', (t.right ?? "").Count(c => c == ')'));
            if (expr.Count(c => c == '(') != expr.Count(c => c == ')'))
                throw new ArgumentException("Unbalanced brackets in filter");
            int i = 0;
            return expr.Length == 0 || Or(expr, ref i);
        }

        static bool Or(string e, ref int i)
        {
            bool v = And(e, ref i);
            while (i < e.Length && e[i] == '|') { i++; v = And(e, ref i) | v; }
            return v;
        }

        static bool And(string e, ref int i)
        {
            bool v = Atom(e, ref i);
            while (i < e.Length && e[i] == '&') { i++; v = Atom(e, ref i) & v; }
            return v;
        }

        static bool Atom(string e, ref int i)
        {
            if (e[i] != '(') return e[i++] == 'T';
            i++;
            bool v = Or(e, ref i);
            i++;
            return v;
        }
    }

    internal class StoreUser
    {
        public Guid Id { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public Guid ContactId { get; set; }
        public string Status { get; set; } = "Active";
        public DateTime LastLogOn { get; set; }
    }

    internal class StoreTeam
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    internal class StoreField
    {
        public string Name { get; set; }
        public string Alias { get; set; }
        public string DisplayName { get; set; }
        public string Type { get; set; } = "Character";
        public bool ReadOnly { get; set; }
        public bool Custom { get; set; }
        public StorePickList PickList { get; set; }
    }

    internal class StorePickList
    {
        public Guid Id { get; set; }
        public List<string> Items { get; set; } = new List<string>();
    }

    internal class StoreTable
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
    }

    internal class StoreType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Active { get; set; } = true;
    }

    internal class StoreRemoteDb
    {
        public string Name { get; set; }
        public DateTime LastSync { get; set; }
    }

    internal class StoreRecord
    {
        public Guid Id { get; set; }
        public DateTime Created { get; set; }
        public DateTime Edited { get; set; }
        public string Creator { get; set; }
        public string Manager { get; set; }
        public List<Guid> Contacts { get; set; } = new List<Guid>();
        /// <summary>Public (default), Private (record manager only) or Shared (the accessors: user and team ids).</summary>
        public string Access { get; set; }
        public List<Guid> Accessors { get; set; } = new List<Guid>();
        public Dictionary<string, object> Fields { get; set; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public bool ShouldSerializeFields() => Fields.Count > 0;
        public bool ShouldSerializeAccessors() => Accessors.Count > 0;
        public bool ShouldSerializeContacts() => Contacts.Count > 0;

        public object Get(string name) => Fields.TryGetValue(name, out var v) ? v : null;
    }

    internal class StoreActivity : StoreRecord
    {
        public string Type { get; set; }
        public string Priority { get; set; }
        public string ScheduledBy { get; set; }
        public string ScheduledFor { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool Timeless { get; set; }
        public bool Alarmed { get; set; }
        public int LeadMinutes { get; set; }
        public string Regarding { get; set; }
        public string Details { get; set; }
        public string Location { get; set; }
        public bool Cleared { get; set; }
        public string ExternalId { get; set; }
        public string BannerColor { get; set; }
        public List<Guid> Opportunities { get; set; } = new List<Guid>();

        public bool ShouldSerializeOpportunities() => Opportunities.Count > 0;
    }

    internal class StoreHistory : StoreRecord
    {
        public string Type { get; set; }
        public string Regarding { get; set; }
        public string Details { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool Private { get; set; }
        public string AttachmentName { get; set; }
        public byte[] Attachment { get; set; }
    }
}
