/*
 * Adapters that let PTuple values work with collections and sorting APIs under a chosen string
 * collation. Each one stores a DatabaseCollationType, checked at construction, and forwards every
 * call to the matching static method on PTupleBase. The equality comparer suits dictionaries and
 * hash sets keyed by tuples, and the ordering comparer suits sorting.
 */
using System;
using System.Collections.Generic;
using BF = TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 要素数が等しい 2 つのプリミティブタプルを等値演算で比較するメソッドを提供します。
    /// </summary>
    public class PTupleEqualityComparer<T> : IEqualityComparer<T> where T : PTupleBase
    {

        private readonly BF.DatabaseCollationType m_Collation;


        /// <summary>
        /// 照合順序を渡します。
        /// </summary>
        /// <param name="collation">照合順序を指定します。</param>
        public PTupleEqualityComparer(BF.DatabaseCollationType collation)
        {
            // バージョンアップにより新しい照合順序を追加したら要注意。

            if (!BF.EntityValidator.IsSafeEnum(collation, typeof(BF.DatabaseCollationType)))
            {
                // Validation happens once in the constructor, so a rejected value fails when the
                // comparer is created.
                throw new BF.TormetoArgumentException("照合順序が不正です。");
            }

            m_Collation = collation;
        }


        public bool Equals(T tupleX, T tupleY)
        {
            return PTupleBase.Equals(tupleX, tupleY, m_Collation);
        }


        public int GetHashCode(T tuple)
        {
            // A null tuple hashes to 0 through PTupleBase.GetHashCode.
            return PTupleBase.GetHashCode(tuple, m_Collation);
        }

    }


    /// <summary>
    /// 要素数が等しい 2 つのプリミティブタプルの大小を比較するメソッドを提供します。
    /// </summary>
    public class PTupleComparer<T> : IComparer<T> where T : PTupleBase
    {

        private readonly BF.DatabaseCollationType m_Collation;


        /// <summary>
        /// 照合順序を渡します。
        /// </summary>
        /// <param name="collation">照合順序を指定します。</param>
        public PTupleComparer(BF.DatabaseCollationType collation)
        {
            // バージョンアップにより新しい照合順序を追加したら要注意。

            if (!BF.EntityValidator.IsSafeEnum(collation, typeof(BF.DatabaseCollationType)))
            {
                throw new BF.TormetoArgumentException("照合順序が不正です。");
            }

            m_Collation = collation;
        }


        public int Compare(T left, T right)
        {
            // Tuples of different runtime types make this throw, so everything sorted together
            // should be of one concrete PTuple type.
            return PTupleBase.Compare(left, right, m_Collation);
        }

    }
}
