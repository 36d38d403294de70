/*
 * Holds a name with the time of its last successful sync.
 */
namespace Norbetec.Db.Sdk
{
    using System;

    public class GenericRdb
    {
        public string Name { get; set; }
        public DateTime LastSuccessSyncDate { get; set; }

        public GenericRdb() { }
    }
}
