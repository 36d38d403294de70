// Stand-in for the Act! SDK: records (entities), record lists, field descriptors and the field types of a local Act! database.
// An entity is a copy of a stored record's field values; Update() writes the copy back and saves the database file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Act.Framework.ComponentModel;
using Act.Framework.Database;
using Act.Framework.Entities;
using Act.Shared.Collections;
using Act.Stubs;

namespace Act.Framework.Entities
{
    public abstract class Entity
    {
        internal ActFramework Fw;
        internal string Table;
        internal StoreRecord Rec;
        internal Dictionary<string, object> Values;
        internal string Access;
        internal List<Guid> AccessorIds;

        internal void Bind(ActFramework fw, string table, StoreRecord rec)
        {
            Fw = fw;
            Table = table;
            Rec = rec;
            Values = new Dictionary<string, object>(rec.Fields, StringComparer.OrdinalIgnoreCase);
            Access = rec.Access;
            AccessorIds = rec.Accessors.ToList();
        }

        public Guid ID => Rec.Id;
        public DateTime Created => Rec.Created;
        public DateTime LastModified => Rec.Edited;
        public string RecordCreator => Rec.Creator;
        public string RecordManager => Rec.Manager;

        /// <summary>The record's name (the first field of its table).</summary>
        public override string ToString() => Fw.Store.NameOf(Table, Values);
    }

    public class EntityList : IEnumerable<Entity>
    {
        internal readonly List<Entity> Items = new List<Entity>();

        public int Count => Items.Count;
        public IEnumerator<Entity> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
    }

    public class EntityList<T> : EntityList where T : Entity
    {
        public T this[int index] => (T)Items[index];
        public new IEnumerator<T> GetEnumerator() => Items.Cast<T>().GetEnumerator();
    }
}

namespace Act.Framework.MutableEntities
{
    public abstract class MutableEntity : Entity
    {
        /// <summary>Writes the changed field values (and access) to the database and saves the file.</summary>
        public void Update()
        {
            lock (Fw.Store)
            {
                // The record as stored now: the file may have been read again since this copy was made.
                Rec = Fw.Store.Find(Table, Rec.Id) ?? Rec;
                Rec.Fields = new Dictionary<string, object>(Values, StringComparer.OrdinalIgnoreCase);
                Rec.Access = Access;
                Rec.Accessors = AccessorIds.ToList();
                Rec.Edited = DateTime.Now;
            }
            Fw.Store.Save();
        }
    }

    public class MutableEntityFieldDescriptor : DBFieldDescriptor
    {
        public object GetValue(Entity entity) =>
            entity.Values.TryGetValue(Name, out var value) ? value : ActStore.TrySystem(entity.Rec, Name, out value) ? value : null;

        public void SetValue(Entity entity, object value)
        {
            if (IsReadOnly)
                throw new InvalidOperationException("The field " + DisplayName + " is read-only.");
            entity.Values[Name] = ActStore.Coerce(Field, value);
        }
    }

    /// <summary>What the managers of one table share: its field descriptors and reading its records by id.</summary>
    public abstract class MutableEntityManager
    {
        internal readonly ActFramework Fw;
        internal MutableEntityManager(ActFramework fw) { Fw = fw; }

        internal abstract string Table { get; }
        internal virtual MutableEntityFieldDescriptor NewDescriptor() => new MutableEntityFieldDescriptor();

        public MutableEntityFieldDescriptor[] GetMutableEntityFieldDescriptors() =>
            Fw.Store.FieldsOf(Table).Select(f => DBFieldDescriptor.From(NewDescriptor(), f)).ToArray();

        internal TList Load<TList, T>(IEnumerable<StoreRecord> records) where TList : EntityList<T>, new() where T : Entity, new()
        {
            var list = new TList();
            foreach (var rec in records)
            {
                var entity = new T();
                entity.Bind(Fw, Table, rec);
                list.Items.Add(entity);
            }
            return list;
        }

        internal TList LoadById<TList, T>(Guid[] ids) where TList : EntityList<T>, new() where T : Entity, new() =>
            Load<TList, T>(ids.Select(id => Fw.Store.Find(Table, id)).Where(r => r != null));

        /// <summary>Every user and team that a record can be shared with.</summary>
        public Accessor[] GetAccessors() =>
            Fw.Store.Users.Select(u => new Accessor { ProviderGuid = u.Id, Name = u.Login })
              .Concat(Fw.Store.Teams.Select(t => new Accessor { ProviderGuid = t.Id, Name = t.Name })).ToArray();

        /// <summary>Limits the record to the given users and teams (none: private to its record manager); saved by Update().</summary>
        internal void Share(MutableEntity entity, Accessor[] accessors)
        {
            entity.Access = accessors.Length == 0 ? "Private" : "Shared";
            entity.AccessorIds = accessors.Select(a => a.ProviderGuid).ToList();
        }
    }

    public class Accessor
    {
        public Guid ProviderGuid { get; set; }
        public string Name { get; set; }
    }
}

namespace Act.Framework.ComponentModel
{
    public class DBFieldDescriptor
    {
        internal StoreField Field;

        internal static T From<T>(T descriptor, StoreField field) where T : DBFieldDescriptor
        {
            descriptor.Field = field;
            return descriptor;
        }

        public string Name => Field.Name;
        public string Alias => Field.Alias ?? Field.Name;
        public string DisplayName => Field.DisplayName ?? Field.Name;
        public bool IsReadOnly => Field.ReadOnly;
        public FieldDataType ACTFieldType => (FieldDataType)Enum.Parse(typeof(FieldDataType), Field.Type, true);
        public FieldDataType DataType => ACTFieldType;
        public override string ToString() => DisplayName;
    }
}

namespace Act.Framework.Database
{
    public enum FieldDataType
    {
        Character, Uppercase, Lowercase, InitialCaps, Memo, Email, Phone, Url, Number, Currency, Decimal,
        Date, Time, DateTime, AnnualEvent, YesNo, Picture, Calculated, TinyInt, List, ListLinked
    }
}
