/*
 * Holds an Id, a Name and a last login time, and ToString returns Name, which is null when Name is
 * unset.
 */
using System;

namespace Norbetec.Db.Entities
{
    public class GenericUserTeam
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public DateTime LastLoginTime { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public GenericUserTeam()
        {
        }
    }
}
