// Stand-in for the ElreVia environment's utilities (the host program is not rebuilt): only the
// members that the plug-in calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace _3S.ElreVia.Utilities
{
    public static class LongPath
    {
        /// <summary>
        /// Throws for a null path or one with characters that are invalid in a path.
        /// </summary>
        public static void CheckForInvalidPathChars(string path)
        {
            if (null == path)
            {
                throw new ArgumentNullException(nameof(path));
            }

            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            {
                throw new ArgumentException("The path has invalid characters.", nameof(path));
            }
        }
    }

    /// <summary>
    /// A dictionary with a comparer of its own.
    /// </summary>
    public class LDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public LDictionary(IEqualityComparer<TKey> comparer) : base(comparer)
        {
        }
    }
}
