/*
 * Holds display helpers for the test-automation UI: fixed colour sets, a colour picked per string,
 * a text brush chosen for contrast and a wrapper that pairs a value with display text. The static
 * constructor must run first: it creates an icon cache whose keys match by type assignability and
 * builds the colour palette that GetColorForString indexes into. A given string always hashes to
 * the same palette slot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using _3S.ElreVia.Utilities;
using System.Diagnostics.CodeAnalysis;

namespace ELREVIA.OpcUaNodeSetExportWin.TestAutomation
{
    [ExcludeFromCodeCoverage]
    internal static class UiRepresentation
    {
        internal static class StatusColor
        {
            internal static readonly Color CONFLICT = Color.FromArgb(255, 0, 0);
            internal static readonly Color ADDED = Color.FromArgb(0, 160, 0);
            internal static readonly Color MODIFIED = Color.FromArgb(0, 50, 160);
            internal static readonly Color DELETED = Color.FromArgb(100, 0, 0);
            internal static readonly Color IGNORED = Color.FromArgb(128, 128, 128);
            internal static readonly Color UNREADABLE = Color.DarkRed;
            internal static readonly Color NORMAL = Color.Black;
        }

        internal static class OperationColor
        {
            internal static readonly Color MERGING = Color.DarkOrange;
            internal static readonly Color CONFLICTS = Color.Red;
            internal static readonly Color DETACHED_HEAD = Color.DeepPink;
        }

        internal static class LabelColor
        {
            internal static readonly Color TAGS = Color.Gold;
            internal static readonly Color REMOTE_BRANCHES = Color.LightGoldenrodYellow;
        }

        internal const string UNKNOWN_OBJECT_IN_DIFF_KEY = "UnknownObjectInDiff";

        internal const string OURS = "ours";
        internal const string THEIRS = "theirs";

        private static LDictionary<Tuple<Type, List<Type>>, Image> m_objectTypeIconCache;

        static UiRepresentation()
        {
            // IconCacheKeyComparer makes lookups match keys by type assignability and
            // embedded-type order instead of by tuple reference.
            m_objectTypeIconCache = new LDictionary<Tuple<Type, List<Type>>, Image>(new IconCacheKeyComparer());
            InitializeStringColorCache();
        }

        private static List<Color> s_stringColorCache;

        private const float STRING_COLOR_BRIGHTNESS_THRESHOLD = 0.7f;
        private const float STRING_COLOR_SATURATION_THRESHOLD = 0.8f;

        /// <summary>
        /// Walks the KnownColor values in enum order and keeps only colours below 0.7 brightness
        /// and above 0.8 saturation, so the palette holds dark, vivid colours.
        /// </summary>
        private static void InitializeStringColorCache()
        {
            s_stringColorCache = new List<Color>();

            var knownColorValues = Enum.GetValues(typeof(KnownColor));
            foreach (var knownColorValue in knownColorValues)
            {
                var c = Color.FromKnownColor((KnownColor)knownColorValue);
                if (c.GetBrightness() < STRING_COLOR_BRIGHTNESS_THRESHOLD && c.GetSaturation() > STRING_COLOR_SATURATION_THRESHOLD)
                {
                    s_stringColorCache.Add(c);
                }
            }
        }

        public static Color GetColorForString(string labelName)
        {
            // Empty strings are rejected with ArgumentNullException as well as null ones.
            if (string.IsNullOrEmpty(labelName))
            {
                throw new ArgumentNullException(nameof(labelName));
            }

            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(labelName));

                // Use the first 8 bits of the hash and map it to a value between 0 and N - 1.
                int index = (int)Math.Floor(hash[0] / 255.0f * s_stringColorCache.Count);
                // With 20 palette entries, hash byte 128 gives floor(128 / 255 * 20) =
                // floor(10.04) = 10, while byte 255 gives exactly 20, which this branch clamps to
                // 19.
                if (index >= s_stringColorCache.Count)
                {
                    index = s_stringColorCache.Count - 1;
                }
                else if (index < 0)
                {
                    index = 0;
                }

                return s_stringColorCache[index];
            }
        }

        public static Brush GetFontBrushForBackground(Color backgroundColor)
        {
            // Uses HSL brightness. Gold, at 0.5, gets black text, while DarkRed, at about 0.27,
            // gets white.
            if (backgroundColor.GetBrightness() > 0.4)
            {
                return Brushes.Black;
            }
            else
            {
                return Brushes.White;
            }
        }

        /// <summary>
        /// Lets a ComboBox show Text through ToString while callers read Value, either directly or
        /// through the implicit conversion. The serialization service pulls these wrappers back out
        /// of combo items by type.
        /// </summary>
        public class ValueTypeContainer<T>
        {
            public ValueTypeContainer(T value, string text)
            {
                Value = value;
                Text = text;
            }

            public T Value { get; }
            public string Text { get; }

            public override string ToString()
            {
                return Text;
            }

            public static implicit operator T(ValueTypeContainer<T> container)
            {
                return container.Value;
            }

            public override bool Equals(object obj)
            {
                // Compares the wrapped value against another container's value, or against obj itself.
                return Value.Equals(obj is ValueTypeContainer<T> container ? container.Value : obj);
            }

            /// <summary>
            /// Equality and hash both use Value alone, so two containers with equal values and
            /// different Text count as equal and share a hash bucket.
            /// </summary>
            public override int GetHashCode()
            {
                return Value.GetHashCode();
            }
        }
    }
}
