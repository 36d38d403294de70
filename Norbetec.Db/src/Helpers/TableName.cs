namespace Norbetec.Db.Helpers
{
    /// <summary>
    /// Defines name mappings between tables and DataModel entities. Primarily used for order by purposes against functions that Norbetec can pass.
    /// </summary>
    public static class TableName
    {
        /// <summary>
        /// Each property returns a fresh literal that must match the table name in the data source,
        /// so renaming one changes order-by results.
        /// </summary>
        public static string CONTACT { get { return "Contact"; } }
        public static string GROUP { get { return "KnowledgeGroup"; } }
        public static string COMPANY { get { return "MasterCompany"; } }
        public static string OPPORTUNITY { get { return "Opportunity"; } }
    }
}
