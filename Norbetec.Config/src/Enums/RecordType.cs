namespace Norbetec.Config.Enums
{
    public enum RecordType
    {
        /// <summary>
        /// Contact is zero, so an unset record kind reads as Contact.
        /// </summary>
        Contact,
        Company,
        Group,
        Opportunity,
        CustomTable,
        Generic,            // a table given by name
    }
}    
