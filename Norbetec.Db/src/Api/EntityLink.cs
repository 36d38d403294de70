/*
 * Pairs a Guid identifier with a display name; both stay at defaults until set.
 */
using System;

namespace Norbetec.Db.Api
{
    public class EntityLink
    {
        public Guid Id { get; set; }
        public string DisplayName { get; set; }

        public EntityLink()
        {

        }
    }
}
