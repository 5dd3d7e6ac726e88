/*
 * Adds Append overloads for a single value type or nullable value type. Both forward to the Append
 * overload that also takes a list of values, passing no list.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.DB
{
    public static partial class WhereQueryBuilderHelper
    {
        /// <summary>
        /// WHERE条件の追加メソッドです。検索値の一覧を持たない条件（値タイプ）に使用します。
        /// </summary>
        public static void Append<T>(this WhereQueryBuilder whereQuery, WhereQueryOperator op, string columnName, T value) where T : struct
        {
            // The cast gives the null a type, so the call resolves to the overload with a List<T>
            // parameter and T is fixed.
            Append(whereQuery, op, columnName, value, (List<T>)null);
        }

        /// <summary>
        /// WHERE条件の追加メソッドです。検索値の一覧を持たない条件（null 許容の値タイプ）に使用します。
        /// </summary>
        public static void Append<T>(this WhereQueryBuilder whereQuery, WhereQueryOperator op, string columnName, T? value) where T : struct
        {
            Append(whereQuery, op, columnName, value, (List<T?>)null);
        }
    }
}
