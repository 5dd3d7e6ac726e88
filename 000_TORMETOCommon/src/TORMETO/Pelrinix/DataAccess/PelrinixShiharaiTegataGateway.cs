/*
 * Builds and runs the payment-detail query over PelrinixShiharaiTegata. SelectMeisai binds the two
 * date ranges, then passes its query text and parameter list to AppendIn, once for types and once
 * for accounts. After that it adds the transfer filter and the sort order. Both methods write into
 * the same StringBuilder and parameter list, so every condition has to be appended after the WHERE
 * clause and before ORDER BY.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 支払手形・電子記録債務の支払明細（PelrinixShiharaiTegata）のゲートウェイです。
    /// </summary>
    public class PelrinixShiharaiTegataGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "DenpyoNo", "Gyo", "Shiharaibi", "ShiharaisakiCode", "Syubetsu", "Kijitsu", "Kingaku", "Number", "Tekiyo", "Kamoku", "Furikae", "BumonCode", "BumonMei", "TantoCode", "TantoMei" };

        /// <summary>
        /// This is the two-part key (slip number, line) that Keys returns.
        /// </summary>
        private static readonly string[] s_Keys = new string[] { "DenpyoNo", "Gyo" };

        protected override string Table { get { return "PelrinixShiharaiTegata"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 支払日・期日が範囲内で、種別・科目が指定のものの明細を読みます。振替伝票は含めるときだけ読みます
        /// （列：伝票番号、支払日、支払先コード、種別、期日、金額、番号、摘要、支払先名１、支払先名２、部門コード・名、担当者コード・名、
        /// 対象精算日（支払先の精算のうち支払日以後で最初の精算期間の終わり。まだ精算していなければ 0）、科目）。
        /// 期日順なら期日・支払先・伝票番号、支払先順なら支払先・期日・伝票番号の順です。
        /// </summary>
        public virtual IDataReader SelectMeisai(int shiharaiFrom, int shiharaiTo, int kijitsuFrom, int kijitsuTo,
            IList<short> syubetsu, IList<short> kamoku, bool withFurikae, bool byShiharaisaki)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@ShiharaiFrom", DbType.Int32, shiharaiFrom));
            prms.Add(DatabaseFactory.CreateParameter("@ShiharaiTo", DbType.Int32, shiharaiTo));
            prms.Add(DatabaseFactory.CreateParameter("@KijitsuFrom", DbType.Int32, kijitsuFrom));
            prms.Add(DatabaseFactory.CreateParameter("@KijitsuTo", DbType.Int32, kijitsuTo));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT t.DenpyoNo, t.Shiharaibi, t.ShiharaisakiCode, t.Syubetsu, t.Kijitsu, t.Kingaku, t.Number, t.Tekiyo, m.ShiresakiMei1, m.ShiresakiMei2, t.BumonCode, t.BumonMei, t.TantoCode, t.TantoMei,");
            // The settlement column is the earliest SeisanKikanTo for the payee that falls on or
            // after the payment day, or 0 if there is none. For periods ending at 100 and 200, a
            // payment on 150 gives 200 and a payment on 250 gives 0.
            query.Append(" COALESCE((SELECT MIN(s.SeisanKikanTo) FROM PelrinixShiharaiSeisan s WHERE s.ShiresakiCode = t.ShiharaisakiCode AND s.SeisanKikanTo >= t.Shiharaibi), 0), t.Kamoku");
            // The LEFT JOIN keeps payments whose payee has no master row; both name columns then
            // come back null.
            query.Append(" FROM " + base.TableForArea + " t LEFT JOIN PelrinixShiresaki m ON m.ShiresakiCode = t.ShiharaisakiCode");
            query.Append(" WHERE t.Shiharaibi BETWEEN @ShiharaiFrom AND @ShiharaiTo AND t.Kijitsu BETWEEN @KijitsuFrom AND @KijitsuTo");
            AppendIn(query, prms, "t.Syubetsu", "@Syubetsu", syubetsu);
            AppendIn(query, prms, "t.Kamoku", "@Kamoku", kamoku);
            if (!withFurikae)
            {
                query.Append(" AND t.Furikae = 0");
            }
            // Gyo is the last sort key, so the lines of one slip come out in line order even
            // though Gyo is not selected.
            query.Append(byShiharaisaki ? " ORDER BY t.ShiharaisakiCode, t.Kijitsu, t.DenpyoNo, t.Gyo" : " ORDER BY t.Kijitsu, t.ShiharaisakiCode, t.DenpyoNo, t.Gyo");
            return base.ExecuteReader(query, prms);
        }

        private static void AppendIn(StringBuilder query, List<IDbDataParameter> prms, string column, string name, IList<short> values)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < values.Count; i++)
            {
                names.Add(name + i);
                prms.Add(DatabaseFactory.CreateParameter(name + i, DbType.Int16, values[i]));
            }
            // An empty list appends 1 = 0, so the whole query returns no rows rather than skipping
            // the filter.
            query.Append(names.Count == 0 ? " AND 1 = 0" : " AND " + column + " IN (" + string.Join(", ", names) + ")");
        }
    }
}
