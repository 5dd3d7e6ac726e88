/*
 * Reads billing records for the billing list. Correlated subqueries look up, for each record, the
 * previous billing date and the payments, sales, tax and slip count that fall between that date
 * and the billing date.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixSeikyuGateway
    {
        /// <summary>
        /// 請求一覧表にする請求を読みます（列：得意先コード、請求日、繰越金額、今回の税込売上、回収予定日、前回の請求日（なければ 0）、
        /// 前回の請求日の後で請求日までの入金額、同じ期間の税抜売上、消費税、売上伝票の枚数、得意先名１、得意先名２、回収種別、回収方法）。
        /// 得意先コード、請求日の順です。
        /// </summary>
        /// <param name="seikyuFrom">請求日（開始、0 なら指定なし）</param>
        /// <param name="seikyuTo">請求日（終了、0 なら指定なし）</param>
        public virtual IDataReader SelectSeikyuIchiran(int seikyuFrom, int seikyuTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // Gives the previous billing date of the same customer, or 0 when there is none. It is
            // pasted into each subquery below, so every period is (previous date, this date].
            const string Zenkai = "COALESCE((SELECT MAX(p.SeikyuDate) FROM PelrinixSeikyu p WHERE p.TokuisakiCode = s.TokuisakiCode AND p.SeikyuDate < s.SeikyuDate), 0)";
            query.Append("SELECT s.TokuisakiCode, s.SeikyuDate, s.KurikoshiZandaka, s.Uriage, s.KaisyuYoteibi, " + Zenkai + ",");
            // With no previous billing the lower bound is 0, so everything up to the billing date
            // counts. With previous D1 and current D2, a payment on D1 belongs to the earlier
            // period and one on D2 to this one.
            query.Append(" COALESCE((SELECT SUM(n.Kingaku) FROM PelrinixNyukin n WHERE n.TokuisakiCode = s.TokuisakiCode AND n.NyukinDate > " + Zenkai + " AND n.NyukinDate <= s.SeikyuDate), 0),");
            query.Append(" COALESCE((SELECT SUM(u.Kingaku) FROM PelrinixUriage u WHERE u.TokuisakiCode = s.TokuisakiCode AND u.UriageDate > " + Zenkai + " AND u.UriageDate <= s.SeikyuDate), 0),");
            query.Append(" COALESCE((SELECT SUM(u.Zeigaku) FROM PelrinixUriage u WHERE u.TokuisakiCode = s.TokuisakiCode AND u.UriageDate > " + Zenkai + " AND u.UriageDate <= s.SeikyuDate), 0),");
            // A slip with several lines counts once. COUNT already gives 0 when nothing matches,
            // so it needs no COALESCE.
            query.Append(" (SELECT COUNT(DISTINCT u.DenpyoNo) FROM PelrinixUriage u WHERE u.TokuisakiCode = s.TokuisakiCode AND u.UriageDate > " + Zenkai + " AND u.UriageDate <= s.SeikyuDate),");
            query.Append(" m.TokuisakiMei1, m.TokuisakiMei2, m.KaisyuSyubetsu, m.KaisyuHoho");
            query.Append(" FROM " + base.TableForArea + " s LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = s.TokuisakiCode WHERE 1 = 1");
            // A date of 0 leaves its bound off.
            if (seikyuFrom != 0)
            {
                query.Append(" AND s.SeikyuDate >= @SeikyuFrom");
                prms.Add(DatabaseFactory.CreateParameter("@SeikyuFrom", DbType.Int32, seikyuFrom));
            }
            if (seikyuTo != 0)
            {
                query.Append(" AND s.SeikyuDate <= @SeikyuTo");
                prms.Add(DatabaseFactory.CreateParameter("@SeikyuTo", DbType.Int32, seikyuTo));
            }
            query.Append(" ORDER BY s.TokuisakiCode, s.SeikyuDate");
            return base.ExecuteReader(query, prms);
        }
    }
}
