/*
 * Carries a record type, field name and value, all as settable strings.
 */
namespace Norbetec.Config
{
    public class FieldUpdateObject
    {
        public FieldUpdateObject()
        {
        }

        public string RecordType { get; set; }
        public string FieldName { get; set; }
        public string Value { get; set; }
    }
}
