/*
 * Builds a SELECT over a customer or supplier master, adding optional filters in a fixed order:
 * equality, range, listed codes, payer, then existence in a history table. Every filter value goes
 * into the shared prms list as a parameter, and the text refers to it by name. The caller runs the
 * returned text with that list.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 宛名ラベル（得意先 H5300・仕入先 S5300）の取引先をマスターから選ぶ SELECT 文を、値をパラメーターにして組み立てます。
    /// </summary>
    internal static class AtenaLabelQuery
    {
        /// <summary>
        /// 取引先コードの順に読む SELECT 文を組み立てます（マスターの別名は m）。
        /// </summary>
        /// <param name="table">マスターの表（データ領域付き）</param>
        /// <param name="columns">読む列（この順）</param>
        /// <param name="codeColumn">取引先コードの列</param>
        /// <param name="equals">等しい条件（列、値）。値が short なら数、ほかは文字列で比べます。</param>
        /// <param name="ranges">範囲の条件（列、開始、終了）。開始・終了の空は指定なしです。</param>
        /// <param name="codes">取引先コードの個別の指定（空なら指定なし）</param>
        /// <param name="payerColumn">請求先・支払先の列。指定すると、それが空か自分の取引先だけにします（null なら絞りません）。</param>
        /// <param name="historyTable">実績の表（取引先コードの列は codeColumn と同じ名前）</param>
        /// <param name="historyDateColumn">実績の締めの日の列</param>
        /// <param name="historyFrom">実績のある取引先だけにするときの期間の開始（0 なら開始なし）</param>
        /// <param name="historyTo">同じく期間の終了（開始・終了とも 0 なら実績で絞りません）</param>
        /// <param name="prms">組み立てたパラメーターを足すリスト</param>
        public static StringBuilder Build(string table, string[] columns, string codeColumn,
            IList<KeyValuePair<string, object>> equals, IList<string[]> ranges, IList<string> codes,
            string payerColumn, string historyTable, string historyDateColumn, int historyFrom, int historyTo,
            List<IDbDataParameter> prms)
        {
            StringBuilder query = new StringBuilder();
            // Columns come back in the order given in columns, each qualified with the master
            // alias m.
            query.Append("SELECT " + string.Join(", ", columns.Select(c => "m." + c)));
            // WHERE 1 = 1 lets every later filter start with AND, whether or not an earlier one
            // was added.
            query.Append(" FROM " + table + " m WHERE 1 = 1");
            // A single counter numbers the @E, @R and @C names, so no two are the same. For
            // example, two equality filters followed by one range with both ends give @E0, @E1,
            // @R2 and @R3.
            int n = 0;
            foreach (KeyValuePair<string, object> eq in equals)
            {
                string name = "@E" + n++;
                query.Append(" AND m." + eq.Key + " = " + name);
                // A short value is compared as Int16. Any other type is sent as a string.
                prms.Add(DatabaseFactory.CreateParameter(name, eq.Value is short ? DbType.Int16 : DbType.String, eq.Value));
            }
            foreach (string[] range in ranges)
            {
                // Each range is {column, from, to}. A null or empty bound adds no condition, so a
                // range with both bounds empty has no effect.
                if (!string.IsNullOrEmpty(range[1]))
                {
                    string name = "@R" + n++;
                    query.Append(" AND m." + range[0] + " >= " + name);
                    prms.Add(DatabaseFactory.CreateParameter(name, DbType.String, range[1]));
                }
                if (!string.IsNullOrEmpty(range[2]))
                {
                    string name = "@R" + n++;
                    query.Append(" AND m." + range[0] + " <= " + name);
                    prms.Add(DatabaseFactory.CreateParameter(name, DbType.String, range[2]));
                }
            }
            // An empty codes list adds no IN clause, so it never produces an invalid empty IN ().
            if (codes.Count > 0)
            {
                List<string> names = new List<string>();
                foreach (string code in codes)
                {
                    string name = "@C" + n++;
                    names.Add(name);
                    prms.Add(DatabaseFactory.CreateParameter(name, DbType.String, code));
                }
                query.Append(" AND m." + codeColumn + " IN (" + string.Join(", ", names) + ")");
            }
            if (payerColumn != null)
            {
                // A payer column that is NULL, empty or equal to the row's own code keeps the row.
                // Rows whose payer is some other trading partner are dropped.
                query.Append(" AND (m." + payerColumn + " IS NULL OR m." + payerColumn + " = '' OR m." + payerColumn + " = m." + codeColumn + ")");
            }
            // With both bounds 0, the EXISTS test on the history table is left out entirely.
            // Otherwise a row needs at least one history record in the date range.
            if (historyFrom != 0 || historyTo != 0)
            {
                query.Append(" AND EXISTS (SELECT 1 FROM " + historyTable + " s WHERE s." + codeColumn + " = m." + codeColumn);
                if (historyFrom != 0)
                {
                    query.Append(" AND s." + historyDateColumn + " >= @HistoryFrom");
                    prms.Add(DatabaseFactory.CreateParameter("@HistoryFrom", DbType.Int32, historyFrom));
                }
                if (historyTo != 0)
                {
                    query.Append(" AND s." + historyDateColumn + " <= @HistoryTo");
                    prms.Add(DatabaseFactory.CreateParameter("@HistoryTo", DbType.Int32, historyTo));
                }
                query.Append(")");
            }
            query.Append(" ORDER BY m." + codeColumn);
            return query;
        }
    }
}
