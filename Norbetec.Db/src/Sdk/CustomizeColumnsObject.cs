/*
 * Identifies a column by field name and record type; equality and hashing both use the lowercased
 * "FieldName_RecordType" text, so letter case never separates two columns.
 */
namespace Norbetec.Db.Sdk
{
    using Norbetec.Config.Enums;
    using System;

    public class CustomizeColumnsObject
    {
        public RecordType RecordType { get; set; }
        public string FieldName { get; set; }

        public CustomizeColumnsObject(RecordType type, string fieldName)
        {
            this.RecordType = type;
            this.FieldName = fieldName;
        }
        public CustomizeColumnsObject() { }

        public override string ToString()
        {
            return $"{this.FieldName}_{this.RecordType.ToString()}";
        }
        /// <summary>
        /// Compares the lowercased ToString text of both sides, so field "Name" and "NAME" on the
        /// same record type are equal; any object with matching text also counts.
        /// </summary>
        public override bool Equals(object other)
        {
            return other != null && this.ToString().ToLower().Equals(other.ToString().ToLower());
        }
        public override int GetHashCode()
        {
            return this.ToString().ToLower().GetHashCode();
        }

    }
}
