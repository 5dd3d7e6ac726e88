/*
 * Reads the payment lines for the payment detail list, each with the customer's names and the
 * first billing date that covers it.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixNyukinGateway
    {
        /// <summary>
        /// 入金明細表（H6300）の入金を、伝票No・行の順に読みます。列：伝票No、行、入金日、得意先コード、金額、入金種別（null はその他 9）、
        /// 得意先名１、得意先名２、対象請求日（得意先の請求のうち入金日以後で最初の請求日。まだ請求していなければ 0）。
        /// </summary>
        /// <param name="dateFrom">入金日（開始、yyyyMMdd）</param>
        /// <param name="dateTo">入金日（終了、yyyyMMdd）</param>
        /// <param name="denpyoNoFrom">伝票番号（開始、0 なら指定なし）</param>
        /// <param name="denpyoNoTo">伝票番号（終了、0 なら指定なし）</param>
        public virtual IDataReader SelectMeisai(int dateFrom, int dateTo, int denpyoNoFrom, int denpyoNoTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // All four parameters are always sent. The date bounds are required because BETWEEN
            // uses them as given, while a slip number of 0 switches its bound off inside the SQL.
            prms.Add(DatabaseFactory.CreateParameter("@DateFrom", DbType.Int32, dateFrom));
            prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
            prms.Add(DatabaseFactory.CreateParameter("@NoFrom", DbType.Int32, denpyoNoFrom));
            prms.Add(DatabaseFactory.CreateParameter("@NoTo", DbType.Int32, denpyoNoTo));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT n.DenpyoNo, n.Gyo, n.NyukinDate, n.TokuisakiCode, n.Kingaku, COALESCE(n.Syubetsu, 9), t.TokuisakiMei1, t.TokuisakiMei2,");
            // Finds the earliest billing date on or after the payment date. With billing dates D1
            // < D2, a payment on or before D1 gets D1, one after D1 gets D2, and one after every
            // billing gets 0.
            query.Append(" COALESCE((SELECT MIN(s.SeikyuDate) FROM PelrinixSeikyu s WHERE s.TokuisakiCode = n.TokuisakiCode AND s.SeikyuDate >= n.NyukinDate), 0)");
            query.Append(" FROM " + base.TableForArea + " n LEFT JOIN PelrinixTokuisaki t ON t.TokuisakiCode = n.TokuisakiCode");
            query.Append(" WHERE n.NyukinDate BETWEEN @DateFrom AND @DateTo AND (@NoFrom = 0 OR n.DenpyoNo >= @NoFrom) AND (@NoTo = 0 OR n.DenpyoNo <= @NoTo)");
            query.Append(" ORDER BY n.DenpyoNo, n.Gyo");
            return base.ExecuteReader(query, prms);
        }
    }
}
