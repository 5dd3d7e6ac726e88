/*
 * Holds up to nine optional key parts, three each of int, short and string, fixed at construction.
 * Equality, hashing and text all walk one fixed slot order from Values, so a value counts by the
 * slot it sits in: IntKey1 = 5 differs from IntKey2 = 5. Construction never checks how many parts
 * are set, and Validate answers that separately. Because the setters are private, a key's hash
 * cannot change while it sits in a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 排他レコードのロック対象を表す複合キーです。整数・短整数・文字列をそれぞれ 3 つまで持てます。
    /// </summary>
    [Serializable]
    public sealed class MultipleKey : IEquatable<MultipleKey>
    {
        /// <summary>何も指定しないキー。</summary>
        public static readonly MultipleKey Empty = new MultipleKey();

        public MultipleKey()
        {
        }

        public MultipleKey(int intKey1) : this(intKey1, null, null, null, null, null, null, null, null) { }

        public MultipleKey(int intKey1, int intKey2) : this(intKey1, intKey2, null, null, null, null, null, null, null) { }

        public MultipleKey(int intKey1, string stringKey1) : this(intKey1, null, null, null, null, null, stringKey1, null, null) { }

        public MultipleKey(string stringKey1) : this(null, null, null, null, null, null, stringKey1, null, null) { }

        public MultipleKey(string stringKey1, string stringKey2) : this(null, null, null, null, null, null, stringKey1, stringKey2, null) { }

        /// <summary>
        /// Every shorter constructor forwards here with null in unused slots, e.g. MultipleKey(5,
        /// "A") sets only IntKey1 = 5 and StringKey1 = "A".
        /// </summary>
        public MultipleKey(int? intKey1, int? intKey2, int? intKey3, short? shortKey1, short? shortKey2, short? shortKey3,
            string stringKey1, string stringKey2, string stringKey3)
        {
            IntKey1 = intKey1;
            IntKey2 = intKey2;
            IntKey3 = intKey3;
            ShortKey1 = shortKey1;
            ShortKey2 = shortKey2;
            ShortKey3 = shortKey3;
            StringKey1 = stringKey1;
            StringKey2 = stringKey2;
            StringKey3 = stringKey3;
        }

        public int? IntKey1 { get; private set; }
        public int? IntKey2 { get; private set; }
        public int? IntKey3 { get; private set; }
        public short? ShortKey1 { get; private set; }
        public short? ShortKey2 { get; private set; }
        public short? ShortKey3 { get; private set; }
        public string StringKey1 { get; private set; }
        public string StringKey2 { get; private set; }
        public string StringKey3 { get; private set; }

        /// <summary>キーが 1 つ以上指定され、合わせて 3 つ以下のとき true（排他レコードは 3 つの対象 ID を持てます）。</summary>
        public bool Validate()
        {
            // Counts non-null slots: (5, "A") gives 2, which is valid; Empty gives 0, which is
            // invalid; four set slots give 4, which is invalid.
            int count = Values().Count(v => v != null);
            return 0 < count && count <= 3;
        }

        /// <summary>
        /// Equals, GetHashCode and ToString all rely on this order, so reordering it changes which
        /// keys compare equal and how they hash and print.
        /// </summary>
        private IEnumerable<object> Values()
        {
            yield return IntKey1; yield return IntKey2; yield return IntKey3;
            yield return ShortKey1; yield return ShortKey2; yield return ShortKey3;
            yield return StringKey1; yield return StringKey2; yield return StringKey3;
        }

        public bool Equals(MultipleKey other)
        {
            if (ReferenceEquals(other, null)) return false;
            // Compares slot by slot with default object equality; null matches null, and strings
            // match by exact value.
            return Values().SequenceEqual(other.Values());
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MultipleKey);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (object value in Values())
            {
                // Null slots add 0 but still multiply the running hash by 31, so the same value in
                // another slot hashes differently.
                hash = hash * 31 + (value == null ? 0 : value.GetHashCode());
            }
            return hash;
        }

        public static bool operator ==(MultipleKey left, MultipleKey right)
        {
            // Two nulls are equal. A null left with a non-null right is unequal without calling
            // Equals on null.
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(MultipleKey left, MultipleKey right)
        {
            return !(left == right);
        }

        public override string ToString()
        {
            // Joins only set parts in slot order, so (5, "A") prints "5,A" and the slot each value
            // came from is lost.
            return string.Join(",", Values().Where(v => v != null).Select(v => v.ToString()));
        }
    }
}
