/*
 * Identifies an item by its name and type; equality, hashing and display text use only those two,
 * so Id is ignored.
 */
using System;

namespace Norbetec.Config
{
    public class LimitedAccessItem
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public LimitedAccessItemType LimitedAccessItemType { get; set; }

        public override string ToString()
        {
            return Name + " (" + LimitedAccessItemType + ")";
        }

        public override bool Equals(object o)
        {
            var w = o as LimitedAccessItem;
            // Two null names count as equal.
            if (w == null || !string.Equals(Name, w.Name)) return false;
            return LimitedAccessItemType.Equals(w.LimitedAccessItemType);
        }

        public override int GetHashCode()
        {
            // The text is built from the same Name and type that Equals compares, so equal items
            // hash alike.
            return ToString().GetHashCode();
        }
    }
}
