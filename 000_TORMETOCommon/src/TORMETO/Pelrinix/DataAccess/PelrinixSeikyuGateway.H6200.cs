/*
 * Reads billings for collection receipts, with the amount billed, the payments after the billing
 * date, the addressee columns shared with PelrinixNyukinGateway and the name of the main person in
 * charge. Filters on person in charge, billing dates, due date and customer codes each apply only
 * when given. Each condition is appended together with its parameter.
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
        /// 集金の領収書にする請求を読みます（列：得意先コード、請求日、請求額（繰越残高＋売上）、回収予定日、請求日の後の入金、
        /// 宛先の列（PelrinixNyukinGateway.ReceiptTokuisakiColumns）、回収種別、回収方法、主担当者の名前（担当者マスターになければコード））。
        /// 回収予定日、得意先コードの順です。
        /// </summary>
        /// <param name="seikyuFrom">請求日（開始、0 なら指定なし）</param>
        /// <param name="seikyuTo">請求日（終了、0 なら指定なし）</param>
        /// <param name="kaisyuYoteibi">回収予定日（0 なら指定なし）</param>
        /// <param name="tokuisakiCodes">得意先コード（空なら指定なし）</param>
        /// <param name="syuTantosyaFrom">得意先の主担当者（開始、空なら指定なし）</param>
        /// <param name="syuTantosyaTo">得意先の主担当者（終了、空なら指定なし）</param>
        public virtual IDataReader SelectReceipts(int seikyuFrom, int seikyuTo, int kaisyuYoteibi, List<string> tokuisakiCodes, string syuTantosyaFrom, string syuTantosyaTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // The amount billed is the record's carryover plus its sales. Payments count from the
            // day after the billing date, with no upper bound.
            query.Append("SELECT s.TokuisakiCode, s.SeikyuDate, s.KurikoshiZandaka + s.Uriage, s.KaisyuYoteibi,");
            query.Append(" COALESCE((SELECT SUM(n.Kingaku) FROM PelrinixNyukin n WHERE n.TokuisakiCode = s.TokuisakiCode AND n.NyukinDate > s.SeikyuDate), 0),");
            query.Append(" " + PelrinixNyukinGateway.ReceiptTokuisakiColumns + ", m.KaisyuSyubetsu, m.KaisyuHoho, COALESCE(e.Name, m.SyuTantosya)");
            // The person in charge is matched by code to PelrinixEmst.Kbn. COALESCE shows the code
            // itself when no name is found.
            query.Append(" FROM " + base.TableForArea + " s LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = s.TokuisakiCode LEFT JOIN PelrinixEmst e ON e.Kbn = m.SyuTantosya WHERE 1 = 1");
            if (!string.IsNullOrEmpty(syuTantosyaFrom))
            {
                // The range compares the master's code as text. When a range is given, a billing
                // whose customer is missing from the master fails the test, because its code is
                // null.
                query.Append(" AND m.SyuTantosya >= @SyuTantosyaFrom");
                prms.Add(DatabaseFactory.CreateParameter("@SyuTantosyaFrom", DbType.String, syuTantosyaFrom));
            }
            if (!string.IsNullOrEmpty(syuTantosyaTo))
            {
                query.Append(" AND m.SyuTantosya <= @SyuTantosyaTo");
                prms.Add(DatabaseFactory.CreateParameter("@SyuTantosyaTo", DbType.String, syuTantosyaTo));
            }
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
            if (kaisyuYoteibi != 0)
            {
                query.Append(" AND s.KaisyuYoteibi = @KaisyuYoteibi");
                prms.Add(DatabaseFactory.CreateParameter("@KaisyuYoteibi", DbType.Int32, kaisyuYoteibi));
            }
            // Adds one parameter per code (@Tokuisaki0, @Tokuisaki1 and so on), joined into an IN
            // list. An empty list adds no condition.
            if (tokuisakiCodes.Count > 0)
            {
                List<string> names = new List<string>();
                for (int i = 0; i < tokuisakiCodes.Count; i++)
                {
                    names.Add("@Tokuisaki" + i);
                    prms.Add(DatabaseFactory.CreateParameter("@Tokuisaki" + i, DbType.String, tokuisakiCodes[i]));
                }
                query.Append(" AND s.TokuisakiCode IN (" + string.Join(", ", names) + ")");
            }
            // Orders by due date first, then customer. Billing date breaks ties for a customer
            // with several billings due the same day.
            query.Append(" ORDER BY s.KaisyuYoteibi, s.TokuisakiCode, s.SeikyuDate");
            return base.ExecuteReader(query, prms);
        }
    }
}
