/*
 * Reads sales order lines for a date range, optionally only lines not yet fully shipped, together
 * with the customer names and the product's unit. Order-date and due-date bounds go through
 * AddRange, where 0 leaves a side open. The open-only filter applies the same
 * shipped-versus-ordered test as the open-quantity sum in the bill-of-materials gateway.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 受注伝票の明細（伝票ごと、行ごと。出荷済みの数量を持ちます。PelrinixJuchu）のゲートウェイです。
    /// </summary>
    public class PelrinixJuchuGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "DenpyoId", "Gyo", "DenpyoNo", "Juchubi", "Noki", "TokuisakiCode", "ChokusosakiCode", "BumonCode", "TantosyaCode",
            "MasterKubun", "SyohinCode", "SyohinMei", "SyohinMei2", "KikakuKataban", "Color", "Size", "LotNo", "LotLimit",
            "Suryo", "SuryoKeta", "Tanka", "Kingaku", "Zeigaku", "GenTanka", "SyukaSuryo",
            "SyohinKomoku1", "SyohinKomoku2", "SyohinKomoku3", "UriageKomoku1", "UriageKomoku2", "UriageKomoku3" };

        private static readonly string[] s_Keys = new string[] { "DenpyoId", "Gyo" };

        protected override string Table { get { return "PelrinixJuchu"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 受注日・納期が範囲内の明細を、受注日・伝票No・行の順に読みます（列：Columns の順、続けて得意先名１、得意先名２、商品の台帳の単位）。
        /// 受注残だけなら、出荷済みの数量が受注数に届いていない明細だけを読みます。
        /// </summary>
        /// <param name="dateFrom">受注日の開始（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="dateTo">受注日の終了（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="nokiFrom">納期の開始（0 なら指定なし）</param>
        /// <param name="nokiTo">納期の終了（0 なら指定なし）</param>
        /// <param name="zanOnly">受注残だけなら true</param>
        public virtual IDataReader SelectForList(int dateFrom, int dateTo, int nokiFrom, int nokiTo, bool zanOnly)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // The extra columns follow the 31 Columns entries, so the customer names are at 31 and
            // 32 and the unit is at 33.
            query.Append("SELECT j." + string.Join(", j.", s_Columns) + ", t.TokuisakiMei1, t.TokuisakiMei2, s.Tani");
            query.Append(" FROM " + base.TableForArea + " j");
            // Both joins are LEFT, so lines with an unknown customer or product remain, with NULL
            // names or a NULL unit.
            query.Append(" LEFT JOIN PelrinixTokuisaki t ON t.TokuisakiCode = j.TokuisakiCode LEFT JOIN PelrinixSyohin s ON s.SyohinCode = j.SyohinCode");
            query.Append(" WHERE 1 = 1");
            AddRange(query, prms, "Juchubi", dateFrom, dateTo);
            AddRange(query, prms, "Noki", nokiFrom, nokiTo);
            if (zanOnly)
            {
                // A line whose SyukaSuryo equals or exceeds Suryo is left out; for example,
                // ordered 10 and shipped 10 is dropped, while ordered 10 and shipped 6 stays.
                query.Append(" AND j.SyukaSuryo < j.Suryo");
            }
            // Sorting by DenpyoId keeps apart the lines of different slips that share a number.
            query.Append(" ORDER BY j.Juchubi, j.DenpyoNo, j.DenpyoId, j.Gyo");
            return base.ExecuteReader(query, prms);
        }

        private static void AddRange(StringBuilder query, List<IDbDataParameter> prms, string column, int from, int to)
        {
            if (from != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@" + column + "From", DbType.Int32, from));
                query.Append(" AND j." + column + " >= @" + column + "From");
            }
            if (to != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@" + column + "To", DbType.Int32, to));
                query.Append(" AND j." + column + " <= @" + column + "To");
            }
        }
    }
}
