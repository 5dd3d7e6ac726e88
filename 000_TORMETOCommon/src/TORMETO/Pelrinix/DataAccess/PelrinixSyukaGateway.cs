/*
 * Builds the listing query for shipment slip lines in PelrinixSyuka. SelectForList appends an AND
 * condition for each bound that is given. AddRange handles the numeric date and slip-number
 * ranges, and an inline loop handles the string code ranges. All parameters go into one list,
 * which is passed to ExecuteReader together with the query. Customer and project names come from
 * left joins, so a line whose code has no master row is still returned, with nulls in those three
 * columns.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 出荷伝票の明細（伝票ごと、行ごと。PelrinixSyuka）のゲートウェイです。
    /// </summary>
    public class PelrinixSyukaGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "DenpyoId", "Gyo", "DenpyoNo", "Syukabi", "SyukasakiCode", "BumonCode", "TantosyaCode", "SokoCode", "ProjectCode",
            "SyohinCode", "SyohinMei", "SyohinMei2", "KikakuKataban", "Color", "Size", "LotNo", "LotLimit",
            "Irisu", "Hakosu", "Suryo", "SuryoKeta", "Tani", "Tanka", "TankaKeta", "Kingaku", "Zeigaku", "Biko" };

        private static readonly string[] s_Keys = new string[] { "DenpyoId", "Gyo" };

        protected override string Table { get { return "PelrinixSyuka"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 出荷日・伝票Noが範囲内の明細を、出荷日・伝票No・行の順に読みます（列：Columns の順、続けて出荷先名１、出荷先名２、プロジェクト名）。
        /// </summary>
        /// <param name="dateFrom">出荷日の開始（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="dateTo">出荷日の終了（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="noFrom">伝票Noの開始（0 なら指定なし）</param>
        /// <param name="noTo">伝票Noの終了（0 なら指定なし）</param>
        /// <param name="ranges">コードの範囲（列名、開始、終了。空なら指定なし）</param>
        public virtual IDataReader SelectForList(int dateFrom, int dateTo, int noFrom, int noTo, IEnumerable<KeyValuePair<string, string[]>> ranges)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT s." + string.Join(", s.", s_Columns) + ", t.TokuisakiMei1, t.TokuisakiMei2, p.ProjectMei");
            query.Append(" FROM " + base.TableForArea + " s");
            query.Append(" LEFT JOIN PelrinixTokuisaki t ON t.TokuisakiCode = s.SyukasakiCode");
            query.Append(" LEFT JOIN PelrinixProject p ON p.ProjectCode = s.ProjectCode");
            // WHERE 1 = 1 lets every optional condition below start with AND, whether or not any
            // bound is set.
            query.Append(" WHERE 1 = 1");
            AddRange(query, prms, "Syukabi", dateFrom, dateTo);
            AddRange(query, prms, "DenpyoNo", noFrom, noTo);
            // Each range key is placed into the SQL text as a column of s, and its value must hold
            // at least two elements, from and to; a null or empty end is left open. The counter
            // numbers the parameters: the first entry gets @RangeFrom1 and @RangeTo1, the second
            // @RangeFrom2, and so on.
            int index = 0;
            foreach (KeyValuePair<string, string[]> range in ranges)
            {
                index++;
                if (!string.IsNullOrEmpty(range.Value[0]))
                {
                    prms.Add(DatabaseFactory.CreateParameter("@RangeFrom" + index, DbType.String, range.Value[0]));
                    query.Append(" AND s." + range.Key + " >= @RangeFrom" + index);
                }
                if (!string.IsNullOrEmpty(range.Value[1]))
                {
                    prms.Add(DatabaseFactory.CreateParameter("@RangeTo" + index, DbType.String, range.Value[1]));
                    query.Append(" AND s." + range.Key + " <= @RangeTo" + index);
                }
            }
            // DenpyoId sorts between DenpyoNo and Gyo so that the lines of two slips sharing a
            // number stay grouped by slip.
            query.Append(" ORDER BY s.Syukabi, s.DenpyoNo, s.DenpyoId, s.Gyo");
            return base.ExecuteReader(query, prms);
        }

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
