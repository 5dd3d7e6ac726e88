/*
 * Reads bulk issue lines, where each row records a material issued against a product receipt. The
 * lines are filtered by issue date and by any number of text code ranges. Date bounds go through
 * AddRange; each code range adds its own numbered parameters, so ranges on different columns, or
 * two ranges on the same column, never clash.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 一括払出の明細（製品の入荷ごとに払い出した資材、行ごと。PelrinixHaraidashi）のゲートウェイです。
    /// </summary>
    public class PelrinixHaraidashiGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "HeaderId", "Gyo", "DenpyoNo", "Nyukabi", "SeihinCode", "SeihinMei", "SeihinLotNo", "SeihinLotLimit", "SokoCodeSeihin", "Nyukasu",
            "SuryoKetaSeihin", "Haraidashibi", "ShizaiCode", "ShizaiMei", "ShizaiLotNo", "ShizaiLotLimit", "SokoCodeShizai", "Haraidashisu",
            "SuryoKetaShizai", "Irisu", "Tani", "GenTanka", "TankaKeta" };

        private static readonly string[] s_Keys = new string[] { "HeaderId", "Gyo" };

        protected override string Table { get { return "PelrinixHaraidashi"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 払出日が範囲内の明細を、入荷日・伝票No・行の順に読みます（列：Columns の順）。
        /// </summary>
        /// <param name="dateFrom">払出日の開始（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="dateTo">払出日の終了（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="ranges">コードの範囲（列名、開始、終了。空なら指定なし）</param>
        public virtual IDataReader SelectForList(int dateFrom, int dateTo, IEnumerable<KeyValuePair<string, string[]>> ranges)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT s." + string.Join(", s.", s_Columns));
            query.Append(" FROM " + base.TableForArea + " s");
            // This lets the date range and all code ranges begin with AND.
            query.Append(" WHERE 1 = 1");
            AddRange(query, prms, "Haraidashibi", dateFrom, dateTo);
            // index is 1 for the first range and is shared by that range's From and To parameters;
            // for example, the second range yields @RangeFrom2 and @RangeTo2.
            int index = 0;
            foreach (KeyValuePair<string, string[]> range in ranges)
            {
                index++;
                // Value needs at least two entries, the start at 0 and the end at 1; a null or
                // empty bound leaves that side open.
                if (!string.IsNullOrEmpty(range.Value[0]))
                {
                    prms.Add(DatabaseFactory.CreateParameter("@RangeFrom" + index, DbType.String, range.Value[0]));
                    // range.Key is written into the SQL as a column of alias s, so it has to name
                    // a column of this table.
                    query.Append(" AND s." + range.Key + " >= @RangeFrom" + index);
                }
                if (!string.IsNullOrEmpty(range.Value[1]))
                {
                    prms.Add(DatabaseFactory.CreateParameter("@RangeTo" + index, DbType.String, range.Value[1]));
                    query.Append(" AND s." + range.Key + " <= @RangeTo" + index);
                }
            }
            // The sort is by receipt date even though the filter is on issue date; HeaderId before
            // Gyo keeps lines of the same header together in line order.
            query.Append(" ORDER BY s.Nyukabi, s.DenpyoNo, s.HeaderId, s.Gyo");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>
        /// Same rule as the other gateways: 0 leaves a side open. Only the alias s differs, so this
        /// helper cannot be shared with queries using another alias.
        /// </summary>
        private static void AddRange(StringBuilder query, List<IDbDataParameter> prms, string column, int from, int to)
        {
            if (from != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@" + column + "From", DbType.Int32, from));
                query.Append(" AND s." + column + " >= @" + column + "From");
            }
            if (to != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@" + column + "To", DbType.Int32, to));
                query.Append(" AND s." + column + " <= @" + column + "To");
            }
        }
    }
}
