/*
 * Builds parameterized SQL IN conditions on a WhereQueryBuilder, adding one numbered parameter for
 * each list value. Both methods run the same loop: they open " AND (column IN(", write
 * comma-separated parameter names, register each value as a parameter, then close the condition.
 * The second method also matches NULL rows, and with an empty list it matches only NULL.
 */
using TORMETO.BaseFramework.DB;
using System.Collections.Generic;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 企業共通データアクセスクラスの基本ツール定義
    /// </summary>
    internal static class DAJournalBookTools
    {
        /// <summary>
        /// 指定した値のリストの全ての値の条件式を WhereQueryBuilder に追加する。
        /// 追加するID値は型パラメータTのデータ型とする。
        /// </summary>
        /// <param name="elementList">条件値のリスト</param>
        /// <param name="whereQuery">クエリビルダー</param>
        /// <param name="inTargetColumn">IN検索条件の対象とする列名</param>
        /// <param name="paramNameBase">パラメーター名のベース</param>
        public static void AppendQueryInCollectionCustom<T>(List<T> elementList, WhereQueryBuilder whereQuery, string inTargetColumn, string paramNameBase)
            where T : struct
        {
            // An empty list adds no text or parameters, so the column stays unfiltered.
            if (elementList.Count == 0)
            {
                return;
            }

            whereQuery.AppendQueryFormat(" AND ({0} IN(", inTargetColumn);
            // The lambda captures this counter. A value of zero means the first element, which
            // gets no separator before it.
            var elementNumber = 0;
            elementList.ForEach(element =>
            {
                if (elementNumber > 0)
                {
                    whereQuery.AppendQuery(", ");
                }
                // The pre-increment numbers names from 1. For example, base "@Id" with three
                // values gives "@Id_1, @Id_2, @Id_3". Two calls on one builder with the same base
                // would produce repeated names.
                var paramName = paramNameBase + "_" + (++elementNumber).ToString();
                whereQuery.AppendQuery(paramName);
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paramName, element));

            });

            // Closes both the IN list and the outer parenthesis opened above.
            whereQuery.AppendQuery("))");
        }

        /// <summary>
        /// 指定した値のリストの全ての値とnull値の条件式を WhereQueryBuilder に追加する。
        /// 追加するID値は型パラメータTのデータ型とする。
        /// </summary>
        /// <param name="elementList">条件値のリスト</param>
        /// <param name="whereQuery">クエリビルダー</param>
        /// <param name="inTargetColumn">IN検索条件の対象とする列名</param>
        /// <param name="paramNameBase">パラメータ名のベース</param>
        public static void AppendQueryInCollectionIncludeNullCustom<T>(List<T> elementList, WhereQueryBuilder whereQuery, string inTargetColumn, string paramNameBase)
            where T : struct
        {
            if (elementList.Count == 0)
            {
                // With no values, only rows whose column is NULL match.
                whereQuery.AppendQueryFormat(" AND ({0} IS NULL)", inTargetColumn);
                return;
            }

            whereQuery.AppendQueryFormat(" AND ({0} IN(", inTargetColumn);
            var elementNumber = 0;
            elementList.ForEach(element =>
            {
                if (elementNumber > 0)
                {
                    whereQuery.AppendQuery(", ");
                }
                var paramName = paramNameBase + "_" + (++elementNumber).ToString();
                whereQuery.AppendQuery(paramName);
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paramName, element));

            });

            // The OR stays inside the outer parentheses, so it cannot escape the leading AND.
            // Example: " AND (col IN(@p_1, @p_2) OR col IS NULL)".
            whereQuery.AppendQueryFormat(") OR {0} IS NULL)", inTargetColumn);
        }
    }
}
