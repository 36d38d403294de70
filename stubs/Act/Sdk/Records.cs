// Stand-in for the Act! SDK: contacts, companies, groups, opportunities, custom tables and pick lists of a local Act! database.
using System;
using System.Collections.Generic;
using System.Linq;
using Act.Framework.Contacts;
using Act.Framework.Entities;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;
using Act.Stubs;

namespace Act.Framework.Contacts
{
    public class Contact : MutableEntity
    {
        public string Email => Fw.Store.EmailOf(Table, Values);
    }

    public class ContactList : EntityList<Contact> { }

    public class ContactFieldDescriptor : MutableEntityFieldDescriptor { }

    public class ContactManager : MutableEntityManager
    {
        internal ContactManager(ActFramework fw) : base(fw) { }
        internal override string Table => "Contact";
        internal override MutableEntityFieldDescriptor NewDescriptor() => new ContactFieldDescriptor();

        public ContactList GetContactsByID(SortCriteria[] sort, params Guid[] ids) => LoadById<ContactList, Contact>(ids);
        public ContactList GetContacts(SortCriteria[] sort) => Load<ContactList, Contact>(Fw.Store.Contacts);
        public void SetAccessors(Contact contact, Accessor[] accessors) => Share(contact, accessors);

        /// <summary>The contacts linked to a record, as a list.</summary>
        internal ContactList Linked(StoreRecord rec) => LoadById<ContactList, Contact>(rec.Contacts.ToArray());
    }
}

namespace Act.Framework.Companies
{
    public class Company : MutableEntity { }

    public class CompanyManager : MutableEntityManager
    {
        internal CompanyManager(ActFramework fw) : base(fw) { }
        internal override string Table => "Company";
    }
}

namespace Act.Framework.Groups
{
    public class Group : MutableEntity { }

    public class GroupManager : MutableEntityManager
    {
        internal GroupManager(ActFramework fw) : base(fw) { }
        internal override string Table => "Group";
    }
}

namespace Act.Framework.Opportunities
{
    public class Opportunity : MutableEntity
    {
        public ContactList GetContacts(SortCriteria[] sort) => Fw.Contacts.Linked(Rec);
    }

    public class OpportunityList : EntityList<Opportunity> { }

    public class OpportunityManager : MutableEntityManager
    {
        internal OpportunityManager(ActFramework fw) : base(fw) { }
        internal override string Table => "Opportunity";

        public OpportunityList GetOpportunitiesByID(SortCriteria[] sort, params Guid[] ids) => LoadById<OpportunityList, Opportunity>(ids);
        public OpportunityList GetOpportunities(SortCriteria[] sort) => Load<OpportunityList, Opportunity>(Fw.Store.Opportunities);
        public void SetAccessors(Opportunity opportunity, Accessor[] accessors) => Share(opportunity, accessors);

        /// <summary>One field by its column name (<paramref name="byName"/>) or by its display name; system columns
        /// (LastModified, Created, ...) are found when the schema lists them.</summary>
        public MutableEntityFieldDescriptor GetMutableEntityFieldDescriptor(string name, bool byName) =>
            GetMutableEntityFieldDescriptors().FirstOrDefault(d => string.Equals(byName ? d.Name : d.DisplayName, name, StringComparison.OrdinalIgnoreCase));
    }
}

namespace Act.Framework.CustomEntities
{
    public class CustomSubEntity : MutableEntity
    {
        public ContactList GetContacts(SortCriteria[] sort) => Fw.Contacts.Linked(Rec);
    }

    public class CustomEntityList<T> : EntityList<T> where T : CustomSubEntity { }

    public class CustomEntityFieldDescriptor : MutableEntityFieldDescriptor { }

    public class CustomEntityDescriptor
    {
        public string Name { get; internal set; }
        public string DisplayName { get; internal set; }
    }

    public class CustomEntityManager
    {
        readonly ActFramework fw;
        internal CustomEntityManager(ActFramework fw) { this.fw = fw; }

        public CustomEntityDescriptor[] GetCustomSubEntities() =>
            fw.Store.CustomTables.Select(t => new CustomEntityDescriptor { Name = t.Name, DisplayName = t.DisplayName ?? t.Name }).ToArray();

        /// <summary>The custom table of that name (any case), or null.</summary>
        public CustomEntityDescriptor GetEntityDescriptor(string name) =>
            GetCustomSubEntities().FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));

        public CustomEntityDescriptor GetCustomEntityDescriptor(string name) => GetEntityDescriptor(name);

        public CustomSubEntityManager<T> GetSubEntityManager<T>(CustomEntityDescriptor descriptor) where T : CustomSubEntity, new() =>
            new CustomSubEntityManager<T>(fw, descriptor ?? throw new ArgumentNullException(nameof(descriptor)));
    }

    public class CustomSubEntityManager<T> : MutableEntityManager where T : CustomSubEntity, new()
    {
        readonly CustomEntityDescriptor descriptor;
        internal CustomSubEntityManager(ActFramework fw, CustomEntityDescriptor descriptor) : base(fw) { this.descriptor = descriptor; }
        internal override string Table => descriptor.Name;
        internal override MutableEntityFieldDescriptor NewDescriptor() => new CustomEntityFieldDescriptor();

        public CustomEntityList<T> GetCustomEntitiesByID(SortCriteria[] sort, params Guid[] ids) => LoadById<CustomEntityList<T>, T>(ids);
        public CustomEntityFieldDescriptor[] GetCustomEntityFieldMetaData() => GetMutableEntityFieldDescriptors().Cast<CustomEntityFieldDescriptor>().ToArray();
    }
}

namespace Act.Framework.PickLists
{
    public class PickList
    {
        public Guid ID { get; internal set; }
        public PickListItem[] Items { get; internal set; }
    }

    public class PickListItem
    {
        public object Value { get; internal set; }
        public override string ToString() => Value?.ToString();
    }

    public class PickListManager
    {
        readonly ActFramework fw;
        internal PickListManager(ActFramework fw) { this.fw = fw; }

        /// <summary>The pick list of a field, or null when the field has none.</summary>
        public PickList GetPickList(MutableEntityFieldDescriptor field) => Make(field.Field.PickList);

        public PickList GetPickList(Guid id) =>
            Make(fw.Store.Fields.Values.SelectMany(f => f).Select(f => f.PickList).FirstOrDefault(p => p != null && p.Id == id));

        static PickList Make(StorePickList list) =>
            list == null ? null : new PickList { ID = list.Id, Items = list.Items.Select(i => new PickListItem { Value = i }).ToArray() };
    }
}
