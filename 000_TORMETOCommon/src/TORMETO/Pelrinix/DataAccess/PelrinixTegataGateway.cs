/*
 * Reads received-note and electronic-receivable lines for a listing. SelectMeisai binds the four
 * date bounds as fixed parameters and adds IN conditions for the type and account lists through
 * AppendIn. It can exclude transfer rows and picks one of two sort orders. The customer name comes
 * from a left join on the customer master.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 受取手形・電子記録債権の入金明細（PelrinixTegata）のゲートウェイです。
    /// </summary>
    public class PelrinixTegataGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "DenpyoNo", "Gyo", "Nyukinbi", "TokuisakiCode", "Syubetsu", "Kijitsu", "Kingaku", "Number", "Tekiyo", "Kamoku", "Furikae" };

        private static readonly string[] s_Keys = new string[] { "DenpyoNo", "Gyo" };

        protected override string Table { get { return "PelrinixTegata"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 入金日・期日が範囲内で、種別・科目が指定のものの明細を読みます。振替伝票は含めるときだけ読みます
        /// （列：伝票番号、入金日、得意先コード、種別、期日、金額、番号、摘要、得意先名１、得意先名２）。
        /// 期日順なら期日・得意先・伝票番号、得意先順なら得意先・期日・伝票番号の順です。
        /// </summary>
        public virtual IDataReader SelectMeisai(int nyukinFrom, int nyukinTo, int kijitsuFrom, int kijitsuTo,
            IList<short> syubetsu, IList<short> kamoku, bool withFurikae, bool byTokuisaki)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // All four bounds are always bound and compared with BETWEEN, which includes both
            // ends. Here 0 does not mean an open end, so callers pass both ends of each range.
            prms.Add(DatabaseFactory.CreateParameter("@NyukinFrom", DbType.Int32, nyukinFrom));
            prms.Add(DatabaseFactory.CreateParameter("@NyukinTo", DbType.Int32, nyukinTo));
            prms.Add(DatabaseFactory.CreateParameter("@KijitsuFrom", DbType.Int32, kijitsuFrom));
            prms.Add(DatabaseFactory.CreateParameter("@KijitsuTo", DbType.Int32, kijitsuTo));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT t.DenpyoNo, t.Nyukinbi, t.TokuisakiCode, t.Syubetsu, t.Kijitsu, t.Kingaku, t.Number, t.Tekiyo, m.TokuisakiMei1, m.TokuisakiMei2");
            query.Append(" FROM " + base.TableForArea + " t LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = t.TokuisakiCode");
            query.Append(" WHERE t.Nyukinbi BETWEEN @NyukinFrom AND @NyukinTo AND t.Kijitsu BETWEEN @KijitsuFrom AND @KijitsuTo");
            AppendIn(query, prms, "t.Syubetsu", "@Syubetsu", syubetsu);
            AppendIn(query, prms, "t.Kamoku", "@Kamoku", kamoku);
            // Unless transfers are wanted, only rows with Furikae = 0 are read.
            if (!withFurikae)
            {
                query.Append(" AND t.Furikae = 0");
            }
            // DenpyoNo and then Gyo break ties in either order.
            query.Append(byTokuisaki ? " ORDER BY t.TokuisakiCode, t.Kijitsu, t.DenpyoNo, t.Gyo" : " ORDER BY t.Kijitsu, t.TokuisakiCode, t.DenpyoNo, t.Gyo");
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
            // Parameter names carry the given prefix plus the position: values 1 and 3 with
            // @Syubetsu give ' AND t.Syubetsu IN (@Syubetsu0, @Syubetsu1)'. An empty list adds '
            // AND 1 = 0', so no row is read at all; the filter is not simply dropped.
            query.Append(names.Count == 0 ? " AND 1 = 0" : " AND " + column + " IN (" + string.Join(", ", names) + ")");
        }
    }
}
