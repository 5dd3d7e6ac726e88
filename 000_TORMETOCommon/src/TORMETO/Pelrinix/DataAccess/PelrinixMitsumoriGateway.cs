/*
 * Defines the estimate gateway. The overrides give the base TableGateway the PelrinixMitsumori
 * table, its eight columns and its MitsumoriNo key, and two readers serve listings.
 * SelectMitsumori filters headers by date, by optional number and customer ranges and by a set of
 * decision kinds. SelectMeisai returns detail lines joined to their header and customer for a date
 * window based on the decision date.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 見積（PelrinixMitsumori）のゲートウェイです。
    /// </summary>
    public partial class PelrinixMitsumoriGateway : TableGateway
    {
        /// <summary>
        /// These are the columns the base class uses for this table; the read queries below select
        /// their own lists.
        /// </summary>
        private static readonly string[] s_Columns = new string[] {
            "MitsumoriNo", "Mitsumoribi", "TokuisakiCode", "KeteiKubun", "Keteibi", "Kingaku", "Zeigaku", "Yoken" };

        private static readonly string[] s_Keys = new string[] { "MitsumoriNo" };

        protected override string Table { get { return "PelrinixMitsumori"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 見積日・見積番号・得意先コードの範囲と決定区分で見積を、見積日・見積番号の順に読みます
        /// （列：見積番号、見積日、得意先コード、決定区分、決定日、金額、消費税額、要件、得意先名１、得意先名２）。
        /// </summary>
        /// <param name="dateFrom">見積日の開始（yyyyMMdd）</param>
        /// <param name="dateTo">見積日の終了（yyyyMMdd）</param>
        /// <param name="noFrom">見積番号の開始（0 なら最初から）</param>
        /// <param name="noTo">見積番号の終了（0 なら最後まで）</param>
        /// <param name="tokuisakiFrom">得意先コードの開始（空なら最初から）</param>
        /// <param name="tokuisakiTo">得意先コードの終了（空なら最後まで）</param>
        /// <param name="keteiKubun">出す決定区分</param>
        public virtual IDataReader SelectMitsumori(int dateFrom, int dateTo, int noFrom, int noTo,
            string tokuisakiFrom, string tokuisakiTo, List<short> keteiKubun)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // The date range is required: both ends are bound unconditionally, and BETWEEN
            // includes them.
            prms.Add(DatabaseFactory.CreateParameter("@DateFrom", DbType.Int32, dateFrom));
            prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT s.MitsumoriNo, s.Mitsumoribi, s.TokuisakiCode, s.KeteiKubun, s.Keteibi, s.Kingaku, s.Zeigaku, s.Yoken,");
            query.Append(" m.TokuisakiMei1, m.TokuisakiMei2");
            query.Append(" FROM " + base.TableForArea + " s LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = s.TokuisakiCode");
            query.Append(" WHERE s.Mitsumoribi BETWEEN @DateFrom AND @DateTo");
            // Zero means no bound on that end of the number range.
            if (noFrom != 0)
            {
                query.Append(" AND s.MitsumoriNo >= @NoFrom");
                prms.Add(DatabaseFactory.CreateParameter("@NoFrom", DbType.Int32, noFrom));
            }
            if (noTo != 0)
            {
                query.Append(" AND s.MitsumoriNo <= @NoTo");
                prms.Add(DatabaseFactory.CreateParameter("@NoTo", DbType.Int32, noTo));
            }
            // Null and empty customer codes both mean no bound here, unlike SelectEstimate, where
            // only null does.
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
            // The list opens with the literal -1 so it is valid SQL even when keteiKubun is empty;
            // then only rows whose KeteiKubun is -1 match. Kinds 0 and 1 give "IN (-1, @Kubun0,
            // @Kubun1)".
            query.Append(" AND s.KeteiKubun IN (-1");
            for (int i = 0; i < keteiKubun.Count; i++)
            {
                query.Append(", @Kubun" + i);
                prms.Add(DatabaseFactory.CreateParameter("@Kubun" + i, DbType.Int16, keteiKubun[i]));
            }
            query.Append(") ORDER BY s.Mitsumoribi, s.MitsumoriNo");
            return base.ExecuteReader(query, prms);
        }
        /// <summary>
        /// 決定日（未決定の見積は見積日）が範囲内の見積の明細を、見積番号・行の順に読みます
        /// （列：見積番号、決定区分、得意先コード、得意先名１、得意先名２、マスター区分、商品コード、商品名、商品名２、規格・型番、色、サイズ、
        /// 数量、数量の小数桁数、金額、消費税額、商品項目１～３、売上項目１～３）。
        /// </summary>
        /// <param name="dateFrom">開始（yyyyMMdd）</param>
        /// <param name="dateTo">終了（yyyyMMdd）</param>
        public virtual IDataReader SelectMeisai(int dateFrom, int dateTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@DateFrom", DbType.Int32, dateFrom));
            prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
            StringBuilder query = new StringBuilder();
            // Yoken is read as the last column, after the sales items.
            query.Append("SELECT s.MitsumoriNo, s.KeteiKubun, s.TokuisakiCode, m.TokuisakiMei1, m.TokuisakiMei2, d.MasterKubun, d.SyohinCode, d.SyohinMei,");
            query.Append(" d.SyohinMei2, d.KikakuKataban, d.Color, d.Size, d.Suryo, d.SuryoKeta, d.Kingaku, d.Zeigaku,");
            query.Append(" d.SyohinKomoku1, d.SyohinKomoku2, d.SyohinKomoku3, d.UriageKomoku1, d.UriageKomoku2, d.UriageKomoku3, s.Yoken");
            // The INNER JOIN yields one row per detail line, and an estimate without lines is not
            // returned.
            query.Append(" FROM " + base.TableForArea + " s INNER JOIN PelrinixMitsumoriMeisai d ON d.MitsumoriNo = s.MitsumoriNo");
            query.Append(" LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = s.TokuisakiCode");
            // When Keteibi is null the estimate date is used instead, so an undecided estimate
            // dated inside the window is included. A decided estimate is placed by its decision
            // date, even if its estimate date lies outside the window.
            query.Append(" WHERE COALESCE(s.Keteibi, s.Mitsumoribi) BETWEEN @DateFrom AND @DateTo");
            // Rows come in estimate order, not date order, so each estimate's lines stay together
            // in Gyo order.
            query.Append(" ORDER BY s.MitsumoriNo, d.Gyo");
            return base.ExecuteReader(query, prms);
        }
    }
}
