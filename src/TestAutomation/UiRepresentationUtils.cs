using System;
using System.Collections.Generic;
using System.Linq;

namespace ELREVIA.OpcUaNodeSetExportWin.TestAutomation
{
    internal class IconCacheKeyComparer : IEqualityComparer<Tuple<Type, List<Type>>>
    {
        public bool Equals(Tuple<Type, List<Type>> x, Tuple<Type, List<Type>> y)
        {
            // Same reference, including both null, counts as equal.
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x is null || y is null)
            {
                return false;
            }
            if (x.GetType() != y.GetType())
            {
                return false;
            }

            // If necessary, the requested type just needs to be assignable from the compared type.
            // And if there are no embedded types we shouldn't bother using them in the comparison.
            if (x.Item1.IsAssignableFrom(y.Item1) && !x.Item2.Any() && !y.Item2.Any())
            {
                return true;
            }

            // Embedded types must match pairwise in order, each by the same one-way assignability.
            return x.Item1.IsAssignableFrom(y.Item1) && x.Item2.SequenceEqual(y.Item2, new EmbeddedObjectTypeComparer());
        }

        public int GetHashCode(Tuple<Type, List<Type>> obj)
        {
            // Equals matches the main type by assignability, so keys of different main types can be
            // equal and the main type cannot feed the hash.
            // Embedded types match by assignability too, so only their number feeds the hash.
            return obj.Item2.Count;
        }
    }

    internal class EmbeddedObjectTypeComparer : IEqualityComparer<Type>
    {
        public bool Equals(Type x, Type y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x is null || y is null)
            {
                return false;
            }

            // Assignability is asymmetric, so Equals(x, y) can differ from Equals(y, x).
            return x.IsAssignableFrom(y);
        }

        public int GetHashCode(Type obj)
        {
            return obj.GetHashCode();
        }
    }
}
