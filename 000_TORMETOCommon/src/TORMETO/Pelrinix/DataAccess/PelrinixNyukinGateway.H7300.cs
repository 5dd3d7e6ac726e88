/*
 * Reads every payment line up to an end date for the customer ledger, with the billing customer
 * and the payment kind already resolved from the customer master.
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
        /// 得意先元帳（H7300）の入金を、終了日までの入金日・伝票No・行の順に読みます。列：伝票No、行、入金日、得意先コード、
        /// 請求先コード（得意先に請求先がなければ得意先）、金額、入金種別（null は得意先の回収種別、それもなければ 0）、得意先名１、得意先名２。
        /// </summary>
        /// <param name="dateTo">入金日の終了（yyyyMMdd）</param>
        public virtual IDataReader SelectLedgerLines(int dateTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
            StringBuilder query = new StringBuilder();
            // NULLIF makes an empty SeikyusakiCode fall back to the customer as well, not only a
            // null one. A customer missing from the master falls back the same way.
            query.Append("SELECT n.DenpyoNo, n.Gyo, n.NyukinDate, n.TokuisakiCode, COALESCE(NULLIF(t.SeikyusakiCode, ''), n.TokuisakiCode),");
            query.Append(" n.Kingaku, COALESCE(n.Syubetsu, t.KaisyuSyubetsu, 0), t.TokuisakiMei1, t.TokuisakiMei2");
            query.Append(" FROM " + base.TableForArea + " n");
            query.Append(" LEFT JOIN PelrinixTokuisaki t ON t.TokuisakiCode = n.TokuisakiCode");
            query.Append(" WHERE n.NyukinDate <= @DateTo");
            // There is no lower date bound. Rows come in date order, with slip and line as
            // tie-breaks.
            query.Append(" ORDER BY n.NyukinDate, n.DenpyoNo, n.Gyo");
            return base.ExecuteReader(query, prms);
        }
    }
}
