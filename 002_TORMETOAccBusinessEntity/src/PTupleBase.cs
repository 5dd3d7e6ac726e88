/*
 * Base for the PTuple classes: it holds the items as a read-only list of objects and provides
 * value equality, hashing and ordering over them. Strings are compared under a chosen
 * DatabaseCollationType through StringTool, and every other item uses the default comparers. The
 * static Equals, GetHashCode and Compare take the collation as a parameter, while the instance
 * overrides and operators fix it to Binary. Tuples are equal or comparable only when they share a
 * runtime type, and ordering is lexicographic from the first item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    [System.Serializable]
    public abstract class PTupleBase : IComparable
    {
        public int Size
        {
            get { return Items.Count; }
        }

        protected System.Collections.ObjectModel.ReadOnlyCollection<object> Items
        {
            get { return m_Items; }
        }
        /// <summary>
        /// Set once in the constructor and never replaced; subclasses read items by position
        /// through Items.
        /// </summary>
        readonly System.Collections.ObjectModel.ReadOnlyCollection<object> m_Items;

        private int BitRange
        {
            get { return m_BitRange; }
        }
        /// <summary>
        /// The number of hash bits each item contributes: 32 divided by the item count, rounded
        /// down.
        /// </summary>
        private readonly int m_BitRange;

        private int BitRangeMask
        {
            get { return m_BitRangeMask; }
        }
        /// <summary>
        /// A mask that keeps the low BitRange bits of an item's hash; for example, 10 bits gives
        /// 1023 for three items.
        /// </summary>
        private readonly int m_BitRangeMask;


        protected PTupleBase(params object[] items)
        {
            // A null or empty array is rejected, which also keeps the division by Items.Count
            // below from dividing by zero.
            if (items == null || items.Length == 0)
            {
                throw new TormetoArgumentException("要素が不正です。");
            }

            // ToList copies the array, so later writes to an array passed in by the caller do not
            // change the tuple.
            m_Items = items.ToList().AsReadOnly();
            m_BitRange = 32 / Items.Count;
            // C# masks an int shift count to five bits, so 1 << 32 would give 1 and a mask of 0; a
            // single-item tuple therefore uses -1 to keep all 32 bits.
            m_BitRangeMask = m_BitRange >= 32 ? -1 : (1 << m_BitRange) - 1;
        }


        /// <summary>
        /// Equality for single items: two strings use the collation's string comparer, and any
        /// other pair, including a string against a non-string or null, uses
        /// EqualityComparer&lt;object&gt;.Default.
        /// </summary>
        private class ItemEqualityComparer : IEqualityComparer<object>
        {

            private static readonly IEqualityComparer<object> DefaultEqualityComparer = EqualityComparer<object>.Default;

            private static readonly IEqualityComparer<string> StringEqualityComparerJapaneseDictionary = StringTool.CreateEqualityComparer(DatabaseCollationType.JapaneseDictionary);
            private static readonly IEqualityComparer<string> StringEqualityComparerBinary = StringTool.CreateEqualityComparer(DatabaseCollationType.Binary);

            private readonly IEqualityComparer<string> m_StringEqualityComparer;


            /// <summary>
            /// Returns the cached instance for the collation; any value other than
            /// JapaneseDictionary or Binary throws.
            /// </summary>
            public static ItemEqualityComparer Get(DatabaseCollationType collation)
            {
                switch (collation)
                {
                case DatabaseCollationType.JapaneseDictionary:
                    return InstanceJapaneseDictionary;

                case DatabaseCollationType.Binary:
                    return InstanceBinary;

                default:
                    throw new TormetoArgumentException("照合順序が不正です。");
                }
            }


            private ItemEqualityComparer(DatabaseCollationType collation)
            {
                switch (collation)
                {
                case DatabaseCollationType.JapaneseDictionary:
                    m_StringEqualityComparer = StringEqualityComparerJapaneseDictionary;
                    break;

                case DatabaseCollationType.Binary:
                    m_StringEqualityComparer = StringEqualityComparerBinary;
                    break;

                default:
                    throw new TormetoArgumentException("照合順序が不正です。");
                }
            }

            public bool Equals(object x, object y)
            {
                var stringX = x as string;
                var stringY = y as string;
                if (stringX != null && stringY != null)
                {
                    return m_StringEqualityComparer.Equals(stringX, stringY);
                }
                else
                {
                    return DefaultEqualityComparer.Equals(x, y);
                }
            }

            /// <summary>
            /// Strings are hashed through the same collation comparer that Equals uses, so hashing
            /// and equality follow the same rule.
            /// </summary>
            public int GetHashCode(object obj)
            {
                var str = obj as string;
                if (str != null)
                {
                    return m_StringEqualityComparer.GetHashCode(str);
                }
                else
                {
                    return DefaultEqualityComparer.GetHashCode(obj);
                }
            }


            /// <summary>
            /// These are declared after the static comparers above because static initializers run
            /// in textual order; this way the constructor finds both string comparers already set,
            /// and moving these fields higher would leave those comparers null.
            /// </summary>
            private static readonly ItemEqualityComparer InstanceJapaneseDictionary =
                new ItemEqualityComparer(DatabaseCollationType.JapaneseDictionary);

            private static readonly ItemEqualityComparer InstanceBinary =
                new ItemEqualityComparer(DatabaseCollationType.Binary);

        }


        /// <summary>
        /// 二つのタプルが等しければ true を返します。照合順序が異なっていても、それは区別しません。
        /// </summary>
        public static bool Equals(PTupleBase tupleX, PTupleBase tupleY, DatabaseCollationType collation)
        {
            if (object.ReferenceEquals(tupleX, tupleY))
            {
                return true;
            }
            // Different runtime types never match, so PTuple<int, string> and PTuple<int, object>
            // holding the same values are unequal; null against non-null is also false.
            if (object.ReferenceEquals(tupleX, null) || object.ReferenceEquals(tupleY, null) || tupleX.GetType() != tupleY.GetType() || tupleX.Size != tupleY.Size)
            {
                return false;
            }

            var comparer = ItemEqualityComparer.Get(collation);
            // Items are checked in pairs starting from the first, and the loop stops at the first
            // mismatch.
            for (int i = 0; i < tupleX.Size; i++)
            {
                if (!comparer.Equals(tupleX.Items[i], tupleY.Items[i]))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// このインスタンスの値が等しければ true を返します。照合順序: バイナリ
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(this, obj as PTupleBase, DatabaseCollationType.Binary);
        }
        /// <summary>
        /// 二つのタプルの値が等しければ true を返します。照合順序: バイナリ
        /// </summary>
        public static bool operator ==(PTupleBase left, PTupleBase right)
        {
            return Equals(left, right, DatabaseCollationType.Binary);
        }
        /// <summary>
        /// 二つのタプルの値が等しくなければ true を返します。照合順序: バイナリ
        /// </summary>
        public static bool operator !=(PTupleBase left, PTupleBase right)
        {
            return !Equals(left, right, DatabaseCollationType.Binary);
        }

        /// <summary>
        /// ハッシュコードを算出します。照合順序が異なっていても、それが違いがハッシュコードに影響することはありません。
        /// </summary>
        public static int GetHashCode(PTupleBase tuple, DatabaseCollationType collation)
        {
            // Null hashes to 0, consistent with Equals treating two nulls as equal.
            if (object.ReferenceEquals(tuple, null))
            {
                return 0;
            }

            var ret = 0;
            var comparer = ItemEqualityComparer.Get(collation);
            for (int i = 0; i < tuple.Size; i++)
            {
                // Each step shifts the running value left by BitRange and ORs in the masked low
                // bits of the next item's hash. With three items BitRange is 10, so item 1 ends in
                // bits 20-29, item 2 in bits 10-19 and item 3 in bits 0-9. For one item, the shift
                // by 32 acts as a shift by 0 on ret = 0, so the full hash is returned.
                ret = (ret << tuple.BitRange) | (comparer.GetHashCode(tuple.Items[i]) & tuple.BitRangeMask);
            }
            return ret;
        }
        /// <summary>
        /// ハッシュコードを算出します。照合順序: バイナリ
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(this, DatabaseCollationType.Binary);
        }


        /// <summary>
        /// Ordering for single items: two strings go through StringTool.Compare with the stored
        /// collation, and any other pair goes through Comparer&lt;object&gt;.Default.
        /// </summary>
        private class ItemComparer : IComparer<object>
        {

            private static readonly IComparer<object> DefaultComparer = Comparer<object>.Default;

            private readonly DatabaseCollationType m_Collation;


            public static ItemComparer Get(DatabaseCollationType collation)
            {
                switch (collation)
                {
                case DatabaseCollationType.JapaneseDictionary:
                    return InstanceJapaneseDictionary;

                case DatabaseCollationType.Binary:
                    return InstanceBinary;

                default:
                    throw new TormetoArgumentException("照合順序が不正です。");
                }
            }


            /// <summary>
            /// Rejects values that EntityValidator.IsSafeEnum does not accept; because the
            /// constructor is private, only the two cached instances below are ever created.
            /// </summary>
            private ItemComparer(DatabaseCollationType collation)
            {
                // バージョンアップにより新しい照合順序を追加したら要注意。

                if (!EntityValidator.IsSafeEnum(collation, typeof(DatabaseCollationType)))
                {
                    throw new TormetoArgumentException("照合順序が不正です。");
                }

                m_Collation = collation;
            }


            public int Compare(object left, object right)
            {
                var leftString = left as string;
                var rightString = right as string;
                if (leftString != null && rightString != null)
                {
                    return StringTool.Compare(leftString, rightString, m_Collation);
                }
                else
                {
                    return DefaultComparer.Compare(left, right);
                }
            }


            private static readonly ItemComparer InstanceJapaneseDictionary =
                new ItemComparer(DatabaseCollationType.JapaneseDictionary);

            private static readonly ItemComparer InstanceBinary =
                new ItemComparer(DatabaseCollationType.Binary);

        }


        /// <summary>
        /// 二つのタプルを比較した結果を返します。照合順序が異なっていても、それは区別しません。
        /// クラスのほうが比較対象よりも要素が少ない場合は -1 を、多い場合は 1 を返します。
        /// どちらかが null の場合は、null のほうを小さいとみなします。
        /// </summary>
        public static int Compare(PTupleBase left, PTupleBase right, DatabaseCollationType collation)
        {
            if (object.ReferenceEquals(left, right))
            {
                return 0;
            }
            if (object.ReferenceEquals(left, null))
            {
                return -1;
            }
            if (object.ReferenceEquals(right, null))
            {
                return 1;
            }
            if (left.GetType() != right.GetType())
            {
                // Tuples of different runtime types are not ordered against each other, and this
                // case throws instead of returning a sign, unlike the null cases above.
                throw new TormetoArgumentException(string.Format("オブジェクトは {0} 型でなければなりません。", left.GetType().Name));
            }
            // A shorter tuple sorts before a longer one regardless of item values.
            if (left.Size < right.Size)
            {
                return -1;
            }
            if (left.Size > right.Size)
            {
                return 1;
            }

            var comparer = ItemComparer.Get(collation);
            // The first non-zero item comparison decides the result; for example, (1, "b") < (2,
            // "a") because 1 < 2 settles it before the strings are compared.
            for (int i = 0; i < left.Size; i++)
            {
                var result = comparer.Compare(left.Items[i], right.Items[i]);
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }
        /// <summary>
        /// 現在のインスタンスともう一つのオブジェクトを比較し、
        /// その相対的な順序を示す符号付き整数を返します。照合順序: バイナリ
        /// </summary>
        public int CompareTo(object obj)
        {
            var tuple = obj as PTupleBase;
            // A non-null argument that is not a PTupleBase throws; a null argument reaches Compare
            // as null and yields 1, because this instance is non-null.
            if (obj != null && object.ReferenceEquals(tuple, null))
            {
                throw new TormetoArgumentException(string.Format("オブジェクトは {0} 型でなければなりません。", this.GetType().Name));
            }
            return Compare(this, tuple, DatabaseCollationType.Binary);
        }
        /// <summary>
        /// 左のタプルが右に対して小さければ true を返します。照合順序: バイナリ
        /// クラスのほうが比較対象よりも要素が少ない場合は 小さい とみなします。
        /// どちらかが null の場合は、null でないほうを大きいとみなします。
        /// </summary>
        public static bool operator <(PTupleBase left, PTupleBase right)
        {
            // When both operands are null, Compare returns 0, so the result is false.
            return Compare(left, right, DatabaseCollationType.Binary) < 0;
        }
        /// <summary>
        /// 左のタプルが右に対して大きければ true を返します。照合順序: バイナリ
        /// クラスのほうが比較対象よりも要素が少ない場合は 小さい とみなします。
        /// どちらかが null の場合は、null でないほうを大きいとみなします。
        /// </summary>
        public static bool operator >(PTupleBase left, PTupleBase right)
        {
            return Compare(left, right, DatabaseCollationType.Binary) > 0;
        }


        public override string ToString()
        {
            // Null items print as null; for example, a tuple of 1, null and abc prints as (1,
            // null, abc).
            return string.Format("({0})", string.Join(", ", Items.Select(target => target != null ? target.ToString() : "null").ToArray()));
        }


    }
}
