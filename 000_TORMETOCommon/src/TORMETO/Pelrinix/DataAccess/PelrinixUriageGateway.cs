/*
 * Declares the sales-line gateway and two period totals over PelrinixUriage. Both totals bind the
 * date range as @DateFrom and @DateTo, choose whether tax is added to the amount, and sum per one
 * or two code columns.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 売上明細（PelrinixUriage）のゲートウェイです。
    /// </summary>
    public partial class PelrinixUriageGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "DenpyoNo", "Gyo", "UriageDate", "TokuisakiCode", "SyohinCode", "Kingaku", "Zeigaku" };

        private static readonly string[] s_Keys = new string[] { "DenpyoNo", "Gyo" };

        protected override string Table { get { return "PelrinixUriage"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 期間内の売上を、得意先別または商品別に合計して読みます（列：コード、売上）。
        /// </summary>
        /// <param name="dateFrom">売上日の開始（yyyyMMdd）</param>
        /// <param name="dateTo">売上日の終了（yyyyMMdd）</param>
        /// <param name="bySyohin">true なら商品別、false なら得意先別</param>
        /// <param name="withTax">true なら税込（金額＋税額）</param>
        public virtual IDataReader SelectTotalByKey(int dateFrom, int dateTo, bool bySyohin, bool withTax)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@DateFrom", DbType.Int32, dateFrom));
            prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
            // The key and the amount expression come only from fixed text, so the SQL varies in
            // just these two places. For example, bySyohin = true with withTax = true gives SELECT
            // SyohinCode, SUM(Kingaku + Zeigaku) ... GROUP BY SyohinCode.
            string key = bySyohin ? "SyohinCode" : "TokuisakiCode";
            string amount = withTax ? "Kingaku + Zeigaku" : "Kingaku";
            StringBuilder query = new StringBuilder();
            query.Append("SELECT " + key + ", SUM(" + amount + ") FROM " + base.TableForArea);
            // BETWEEN includes both the start date and the end date.
            query.Append(" WHERE UriageDate BETWEEN @DateFrom AND @DateTo");
            // No ORDER BY is added, so rows come back in no set order.
            query.Append(" GROUP BY " + key);
            return base.ExecuteReader(query, prms);
        }

        /// <summary>
        /// 期間内の売上を、得意先と商品の組ごとに合計して読みます（列：得意先コード、商品コード、売上）。
        /// </summary>
        public virtual IDataReader SelectTotalByPair(int dateFrom, int dateTo, bool withTax)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@DateFrom", DbType.Int32, dateFrom));
            prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
            StringBuilder query = new StringBuilder();
            // Uses the same amount choice as SelectTotalByKey and returns one row per customer and
            // product pair with sales in the period.
            query.Append("SELECT TokuisakiCode, SyohinCode, SUM(" + (withTax ? "Kingaku + Zeigaku" : "Kingaku") + ") FROM " + base.TableForArea);
            query.Append(" WHERE UriageDate BETWEEN @DateFrom AND @DateTo");
            query.Append(" GROUP BY TokuisakiCode, SyohinCode");
            return base.ExecuteReader(query, prms);
        }
    }
}
