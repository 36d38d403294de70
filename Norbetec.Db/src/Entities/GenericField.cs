/*
 * Describes one field by alias, display name, type, name, picklist Guid and read-only and custom
 * flags, all filled in after the empty constructor.
 */
using System;

namespace Norbetec.Db.Entities
{
    public class GenericField
    {
        public String FieldAlias { get; set; }
        public String FieldDisplayName { get; set; }
        public Norbetec.Db.Enums.GenericFieldType FieldType { get; set; }
        public String Name { get; set; }
        public Guid PicklistId { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsCustom { get; set; }

        public GenericField()
        {

        }

        /// <summary>
        /// Text form is just FieldDisplayName, so it is null until that is set.
        /// </summary>
        public override String ToString()
        {
            return FieldDisplayName;
        }
    }
}
