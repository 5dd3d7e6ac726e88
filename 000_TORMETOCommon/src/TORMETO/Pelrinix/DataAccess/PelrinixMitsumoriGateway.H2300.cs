/*
 * Adds SelectEstimate to the estimate gateway. It reads estimates with customer contact details
 * under optional number and customer-code ranges, grouped by customer, with the caller choosing
 * the sort inside each customer and the direction.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixMitsumoriGateway
    {
        /// <summary>
        /// 見積番号・得意先コードの範囲で見積を、得意先コード・見積日・見積番号の順（descending なら逆順）に読みます
        /// （列：見積番号、見積日、得意先コード、金額、消費税額、要件、得意先名１、得意先名２、郵便番号、住所１、住所２、電話番号、FAX番号、敬称、敬称２、先方担当者名）。
        /// </summary>
        /// <param name="noFrom">見積番号の開始（null なら最初から）</param>
        /// <param name="noTo">見積番号の終了（null なら最後まで）</param>
        /// <param name="tokuisakiFrom">得意先コードの開始（null なら最初から）</param>
        /// <param name="tokuisakiTo">得意先コードの終了（null なら最後まで）</param>
        /// <param name="byDate">見積日順なら true、見積番号順なら false（得意先の中の並び）</param>
        /// <param name="descending">逆順なら true</param>
        public virtual IDataReader SelectEstimate(int? noFrom, int? noTo, string tokuisakiFrom, string tokuisakiTo,
            bool byDate, bool descending)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT s.MitsumoriNo, s.Mitsumoribi, s.TokuisakiCode, s.Kingaku, s.Zeigaku, s.Yoken,");
            query.Append(" m.TokuisakiMei1, m.TokuisakiMei2, m.YubinBango, m.Jyusyo1, m.Jyusyo2, m.TelNo, m.FAXNo, m.Keisyo, m.Keisyo2, m.SenpoTantosyaMei");
            query.Append(" FROM " + base.TableForArea + " s LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = s.TokuisakiCode");
            query.Append(" WHERE 1 = 1");
            // Both number bounds are inclusive, and null skips that end.
            if (noFrom.HasValue)
            {
                query.Append(" AND s.MitsumoriNo >= @NoFrom");
                prms.Add(DatabaseFactory.CreateParameter("@NoFrom", DbType.Int32, noFrom.Value));
            }
            if (noTo.HasValue)
            {
                query.Append(" AND s.MitsumoriNo <= @NoTo");
                prms.Add(DatabaseFactory.CreateParameter("@NoTo", DbType.Int32, noTo.Value));
            }
            // Only null skips a customer bound; an empty string still adds the condition, and
            // codes compare as strings.
            if (tokuisakiFrom != null)
            {
                query.Append(" AND s.TokuisakiCode >= @TokuisakiFrom");
                prms.Add(DatabaseFactory.CreateParameter("@TokuisakiFrom", DbType.String, tokuisakiFrom));
            }
            if (tokuisakiTo != null)
            {
                query.Append(" AND s.TokuisakiCode <= @TokuisakiTo");
                prms.Add(DatabaseFactory.CreateParameter("@TokuisakiTo", DbType.String, tokuisakiTo));
            }
            // One direction applies to every sort key, so descending reverses the customer order
            // as well as the order inside each customer.
            string direction = descending ? " DESC" : string.Empty;
            query.Append(" ORDER BY s.TokuisakiCode" + direction);
            // With byDate and descending both true the clause is "ORDER BY s.TokuisakiCode DESC,
            // s.Mitsumoribi DESC, s.MitsumoriNo DESC"; with byDate false the date key is left out.
            if (byDate)
            {
                query.Append(", s.Mitsumoribi" + direction);
            }
            // MitsumoriNo ends the sort so estimates that share a customer and a date keep a fixed
            // order.
            query.Append(", s.MitsumoriNo" + direction);
            return base.ExecuteReader(query, prms);
        }
    }
}
