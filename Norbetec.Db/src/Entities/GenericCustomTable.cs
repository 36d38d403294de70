/*
 * Pairs a table's stored name with the name shown to users.
 */
namespace Norbetec.Db.Entities
{
    public class GenericCustomTable
    {
        public string TableName { get; set; }
        public string DisplayName { get; set; }
    }
}
