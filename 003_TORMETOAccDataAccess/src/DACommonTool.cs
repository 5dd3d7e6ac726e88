/*
 * Extension helpers for the data access layer. SplitCollection cuts a sequence into chunks of 2000
 * by default, so large sets can be sent to the database in several statements. MergeParameters
 * joins parameter lists into one, keeping only the first parameter for each name, as judged by the
 * nested ParametersComparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace TORMETO.Acc.DataAccess
{
    internal static class DACommonTool
    {
        /// <summary>
        /// SqlServerがSQLの命令を受け付けるキャパシティは有限なので、IEnumerableコレクションをchunk分けして返す
        /// </summary>
        /// <typeparam name="TEntity">型</typeparam>
        /// <param name="sourceExpandIdIEnumerable">コレクション</param>
        /// <returns>分割したコレクションを含むコレクション</returns>
        public static IEnumerable<IEnumerable<TEntity>> SplitCollection<TEntity>(this IEnumerable<TEntity> sourceExpandIdIEnumerable)
        {
            return SplitCollection(sourceExpandIdIEnumerable, 2000);
        }

        /// <summary>
        /// SqlServerがSQLの命令を受け付けるキャパシティは有限なので、IEnumerableコレクションをchunk分けして返す
        /// </summary>
        /// <typeparam name="TEntity">型</typeparam>
        /// <param name="sourceExpandIdIEnumerable">コレクション</param>
        /// <param name="maxCount">指定した数ずつchunk分けして返す</param>
        /// <returns>分割したコレクションを含むコレクション</returns>
        public static IEnumerable<IEnumerable<TEntity>> SplitCollection<TEntity>(this IEnumerable<TEntity> sourceExpandIdIEnumerable, int maxCount)
        {
            // Chunks are produced lazily as the result is enumerated. For example, 4500 items with
            // maxCount 2000 yield lists of 2000, 2000 and 500, and an empty source yields no
            // chunk.
            var count = 0;
            var total = sourceExpandIdIEnumerable.Count();
            while (count < total)
            {
                // Each chunk is materialized with ToList, so consuming it later does not re-run
                // Skip and Take.
                var result = sourceExpandIdIEnumerable.Skip(count).Take(maxCount).ToList();
                count = count + maxCount;
                yield return result;
            }
        }

        /// <summary>
        /// SQL Parameter List をマージする。
        ///  各 List には　重複するものを認めない
        ///  同一名のパラメータは編集側で一つに統一してください。
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static List<IDbDataParameter> MergeParameters(params IEnumerable<IDbDataParameter>[] parameters)
        {
            var results = new List<IDbDataParameter>();

            var comparere = new ParametersComparer();

            for (var i = 0; i < parameters.Length; i++)
            {
                // Union keeps the first parameter seen for each name, both across and within
                // lists. Merging [@a, @b] with [@b, @c] gives @a, then @b from the first list,
                // then @c.
                results = results.Union(parameters[i], comparere).ToList();
            }

            return results;
        }

        class ParametersComparer : IEqualityComparer<IDbDataParameter>
        {
            public bool Equals(IDbDataParameter param1, IDbDataParameter param2)
            {
                // One null and one non-null parameter are unequal, and two nulls are equal.
                // Otherwise only ParameterName is compared, using ordinal string equality.
                if ((param1 == null && param2 != null)
                || (param1 != null && param2 == null))
                {
                    return false;
                }

                if ((param1 == null && param2 == null))
                {
                    return true;
                }

                return (param1.ParameterName == param2.ParameterName);
            }

            /// <summary>
            /// Hashes the name only, to match Equals; a null parameter hashes to 0.
            /// </summary>
            public int GetHashCode(IDbDataParameter param)
            {
                if (param != null)
                {
                    return param.ParameterName.GetHashCode();
                }

                return default(int);
            }
        }
    }
}
