/*
 * Declares the billing table gateway, keyed by customer and billing date. Its query for the
 * collection schedule pairs each billing with the payments received up to that billing's due date.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 請求（得意先ごとの請求締め。PelrinixSeikyu）のゲートウェイです。
    /// </summary>
    public partial class PelrinixSeikyuGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "TokuisakiCode", "SeikyuDate", "KurikoshiZandaka", "Uriage", "KaisyuYoteibi" };

        /// <summary>
        /// A customer has one record per billing date.
        /// </summary>
        private static readonly string[] s_Keys = new string[] { "TokuisakiCode", "SeikyuDate" };

        protected override string Table { get { return "PelrinixSeikyu"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 回収予定日が期間内の請求を、回収予定日・得意先コード・請求日の順に読みます。回収額は請求日の翌日から回収予定日までの
        /// 得意先の入金の合計です（列：得意先コード、請求日、繰越残高、請求期間の売上、回収予定日、得意先名１、得意先名２、回収額）。
        /// </summary>
        /// <param name="dateFrom">回収予定日の開始（yyyyMMdd）</param>
        /// <param name="dateTo">回収予定日の終了（yyyyMMdd）</param>
        /// <param name="tokuisakiFrom">得意先コードの開始（空なら最初から）</param>
        /// <param name="tokuisakiTo">得意先コードの終了（空なら最後まで）</param>
        public virtual IDataReader SelectKaisyuYotei(int dateFrom, int dateTo, string tokuisakiFrom, string tokuisakiTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // Both due-date bounds are always bound and are required; the customer code bounds are
            // optional.
            prms.Add(DatabaseFactory.CreateParameter("@DateFrom", DbType.Int32, dateFrom));
            prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT s.TokuisakiCode, s.SeikyuDate, s.KurikoshiZandaka, s.Uriage, s.KaisyuYoteibi, m.TokuisakiMei1, m.TokuisakiMei2,");
            query.Append(" COALESCE((SELECT SUM(n.Kingaku) FROM PelrinixNyukin n WHERE n.TokuisakiCode = s.TokuisakiCode");
            // Payments count from the day after the billing date through the due date inclusive.
            // Billed on D1 and due D2: a payment on D1 is not counted, one on D2 is, and a later
            // one is not. The sum is 0 when there are none.
            query.Append(" AND n.NyukinDate > s.SeikyuDate AND n.NyukinDate <= s.KaisyuYoteibi), 0) AS Kaisyu");
            query.Append(" FROM " + base.TableForArea + " s LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = s.TokuisakiCode");
            query.Append(" WHERE s.KaisyuYoteibi BETWEEN @DateFrom AND @DateTo");
            // A null or empty code leaves that end of the range open; codes compare as text.
            if (!string.IsNullOrEmpty(tokuisakiFrom))
            {
                query.Append(" AND s.TokuisakiCode >= @TokuisakiFrom");
                prms.Add(DatabaseFactory.CreateParameter("@TokuisakiFrom", DbType.String, tokuisakiFrom));
            }
            if (!string.IsNullOrEmpty(tokuisakiTo))
            {
                query.Append(" AND s.TokuisakiCode <= @TokuisakiTo");
                prms.Add(DatabaseFactory.CreateParameter("@TokuisakiTo", DbType.String, tokuisakiTo));
            }
            // Uses the same order as SelectReceipts in the H6200 part of this class.
            query.Append(" ORDER BY s.KaisyuYoteibi, s.TokuisakiCode, s.SeikyuDate");
            return base.ExecuteReader(query, prms);
        }
    }
}
