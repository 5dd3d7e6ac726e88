/*
 * Declares the payment table gateway: the table name, columns and key handed to TableGateway. It
 * also holds a query for receivable balances per customer, built from sales and payments up to a
 * cutoff date.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 入金明細（得意先からの入金。PelrinixNyukin）のゲートウェイです。売掛金は売上（税込）から入金を引いたものです。
    /// </summary>
    public partial class PelrinixNyukinGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "DenpyoNo", "Gyo", "NyukinDate", "TokuisakiCode", "Kingaku" };

        /// <summary>
        /// Slip number and line number together identify one row.
        /// </summary>
        private static readonly string[] s_Keys = new string[] { "DenpyoNo", "Gyo" };

        protected override string Table { get { return "PelrinixNyukin"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 締切日までの売掛金の残高（売上の金額＋税額から入金を引いたもの）を得意先ごとに読みます。残高が 0 の得意先は除き、
        /// 残高の多い順（同じならコード順）です（列：得意先コード、残高、得意先名１、得意先名２、住所１、住所２）。
        /// </summary>
        /// <param name="dateTo">締切日（yyyyMMdd）</param>
        public virtual IDataReader SelectUrikakeZandakaByTokuisaki(int dateTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT z.TokuisakiCode, SUM(z.Kingaku) AS Zandaka, m.TokuisakiMei1, m.TokuisakiMei2, m.Jyusyo1, m.Jyusyo2");
            // Sales enter as Kingaku plus Zeigaku, and payments as negated Kingaku, both up to the
            // same date. Sales come from the fixed table PelrinixUriage, while payments come from
            // TableForArea. UNION ALL keeps identical rows that UNION would drop. Example: sales
            // of 10000 with tax 1000 and a payment of 8000 give 3000.
            query.Append(" FROM (SELECT TokuisakiCode, Kingaku + Zeigaku AS Kingaku FROM PelrinixUriage WHERE UriageDate <= @DateTo");
            query.Append(" UNION ALL SELECT TokuisakiCode, -Kingaku FROM " + base.TableForArea + " WHERE NyukinDate <= @DateTo) z");
            query.Append(" LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = z.TokuisakiCode");
            query.Append(" GROUP BY z.TokuisakiCode, m.TokuisakiMei1, m.TokuisakiMei2, m.Jyusyo1, m.Jyusyo2");
            // Zero balances are dropped, but negative (overpaid) balances stay and sort last under
            // DESC.
            query.Append(" HAVING SUM(z.Kingaku) <> 0");
            query.Append(" ORDER BY Zandaka DESC, z.TokuisakiCode");
            return base.ExecuteReader(query, prms);
        }
    }
}
