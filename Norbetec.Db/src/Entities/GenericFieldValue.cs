/*
 * Carries a single field's alias, display name and untyped Value, tagged with a GenericFieldType,
 * and has no behavior of its own.
 */
using Norbetec.Db.Enums;

namespace Norbetec.Db.Entities
{
    public class GenericFieldValue
    {
        public string Alias { get; set; }
        public string DisplayName { get; set; }
        public object Value { get; set; }
        public GenericFieldType FieldType { get; set; }

        public GenericFieldValue()
        {
        }
    }
}
