/*
 * Splits a parameter sequence into lists of at most a given size, 900 by default, so each list can
 * go into its own query.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// コマンド、クエリ作成・分割などの処理
    /// </summary>
    public static class DATool
    {
        /// <summary>
        /// パラメータを分割する
        /// </summary>
        /// <typeparam name="T">分割したいパラメータの型</typeparam>
        /// <param name="parameters">分割したいパラメータ一覧</param>
        /// <returns></returns>
        public static IEnumerable<List<T>> SplitParameters<T>(IEnumerable<T> parameters)
        {
            // パラメータ数上限のデフォルト値
            return SplitParameters(parameters, 900);
        }

        /// <summary>
        /// パラメータを分割する
        /// </summary>
        /// <typeparam name="T">分割したいパラメータの型</typeparam>
        /// <param name="parameters">分割したいパラメータ一覧</param>
        /// <param name="limitParameterCount">パラメータ分割数上限</param>
        /// <returns></returns>
        public static IEnumerable<List<T>> SplitParameters<T>(IEnumerable<T> parameters,
            int limitParameterCount)
        {
            // Because the method is an iterator, this check and its exception run only when
            // enumeration starts, not when the method is called.
            if (limitParameterCount <= 0)
            {
                throw new TormetoArgumentException("クエリパラメータ数の上限は１以上で指定してください。");
            }

            // A null sequence yields no lists instead of throwing.
            if (parameters == null)
            {
                yield break;
            }

            var list = new List<T>();

            foreach (var param in parameters)
            {
                list.Add(param);

                // A full list is yielded and then replaced with a new one. With 1950 items and a
                // limit of 900, the lists hold 900, 900 and 150.
                if (list.Count >= limitParameterCount)
                {
                    yield return list;
                    list = new List<T>();
                    continue;
                }
            }

            // The trailing list is yielded only if it is non-empty, so an exact multiple of the
            // limit ends without an empty list.
            if (list.Count > 0)
            {
                yield return list;
            }
        }
    }
}
