/*
 * Reads purchase order lines for printing order forms, joined with the supplier's address details.
 * Filtering uses the AddRange helper from the other part of this partial class, plus an optional
 * supplier code.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixHachuGateway
    {
        /// <summary>
        /// 注文書（S3800）の発注伝票の明細を、発注No・発注ID・行の順に読みます（列：発注ID、行、発注No、発注日、納期、仕入先コード、商品コード、
        /// 商品名、規格・型番、発注数、数量の小数桁数、単価、金額、消費税額、仕入先名１、仕入先名２、郵便番号、住所１、住所２、電話番号、FAX番号、
        /// 先方担当者名、敬称、先方担当者の敬称）。範囲は両端を含みます。
        /// </summary>
        /// <param name="dateFrom">発注日の開始（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="dateTo">発注日の終了（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="noFrom">発注No の開始（0 なら指定なし）</param>
        /// <param name="noTo">発注No の終了（0 なら指定なし）</param>
        /// <param name="shiresakiCode">仕入先コード（空なら全仕入先）</param>
        public virtual IDataReader SelectForOrder(int dateFrom, int dateTo, int noFrom, int noTo, string shiresakiCode)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT h.HachuId, h.Gyo, h.HachuNo, h.Hachubi, h.Noki, h.ShiresakiCode, h.SyohinCode, h.SyohinMei, h.KikakuKataban,");
            query.Append(" h.Hachusu, h.SuryoKeta, h.Tanka, h.Kingaku, h.Zeigaku,");
            query.Append(" m.ShiresakiMei1, m.ShiresakiMei2, m.YubinBango, m.Jyusyo1, m.Jyusyo2, m.TelNo, m.FaxNo, m.SenpoTantosyaMei, m.Keisyo, m.Keisyo2");
            query.Append(" FROM " + base.TableForArea + " h");
            // The LEFT JOIN keeps orders whose supplier is missing from the master; the address
            // columns are then NULL.
            query.Append(" LEFT JOIN " + PelrinixShiresakiGateway.TableNameShiresaki + " m ON m.ShiresakiCode = h.ShiresakiCode");
            // This always-true condition lets AddRange and the supplier filter each start with
            // AND.
            query.Append(" WHERE 1 = 1");
            AddRange(query, prms, "Hachubi", dateFrom, dateTo);
            AddRange(query, prms, "HachuNo", noFrom, noTo);
            // Null and empty both mean all suppliers.
            if (!string.IsNullOrEmpty(shiresakiCode))
            {
                prms.Add(DatabaseFactory.CreateParameter("@ShiresakiCode", DbType.String, shiresakiCode));
                query.Append(" AND h.ShiresakiCode = @ShiresakiCode");
            }
            // Sorting by HachuId after HachuNo keeps the lines of separate orders that share a
            // number grouped, each in line order.
            query.Append(" ORDER BY h.HachuNo, h.HachuId, h.Gyo");
            return base.ExecuteReader(query, prms);
        }
    }
}
