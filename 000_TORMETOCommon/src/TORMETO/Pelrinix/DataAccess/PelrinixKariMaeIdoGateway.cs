/*
 * Reads movement lines of suspense and advance balances for two callers. SelectUntil lists every
 * line up to a date for one business side and account, taking the counterparty name from the
 * customer or supplier master. SelectReceipts groups sales-side lines into one receipt row per
 * slip, in the layout of PelrinixNyukinGateway's receipt query. Both build the SQL text and the
 * parameter list together and pass them to the base ExecuteReader.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 仮受金・前受金・仮払金・前払金の増減の明細（PelrinixKariMaeIdo）のゲートウェイです。
    /// 増減区分は 0 発生、1 振替（売掛金・買掛金へ）、2 振替（前受金・未払金へ）、3 返金です。
    /// </summary>
    public class PelrinixKariMaeIdoGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "DenpyoNo", "Gyo", "DenpyoDate", "SystemKubun", "Kamoku", "IdoKubun", "TorihikisakiCode", "Kingaku", "TantousyaCode", "TantousyaMei" };

        /// <summary>
        /// A line is keyed by slip number plus row, so one slip can hold several movements.
        /// </summary>
        private static readonly string[] s_Keys = new string[] { "DenpyoNo", "Gyo" };

        protected override string Table { get { return "PelrinixKariMaeIdo"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 業務・科目の、日付が終了日までの明細を取引先・日付の順に読みます。取引先名は業務の取引先マスター
        /// （売上側は得意先、仕入側は仕入先）から読みます
        /// （列：取引先コード、日付、増減区分、金額、担当者コード、担当者名、取引先名１、取引先名２）。
        /// </summary>
        /// <param name="systemKubun">業務（0 売上側、1 仕入側）</param>
        /// <param name="kamoku">科目（NSKamokuType の値）</param>
        /// <param name="dateTo">終了日（yyyyMMdd）</param>
        public virtual IDataReader SelectUntil(short systemKubun, int kamoku, int dateTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@SystemKubun", DbType.Int16, systemKubun));
            prms.Add(DatabaseFactory.CreateParameter("@Kamoku", DbType.Int32, kamoku));
            prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT t.TorihikisakiCode, t.DenpyoDate, t.IdoKubun, t.Kingaku, t.TantousyaCode, t.TantousyaMei, ");
            // Only 0 selects the customer master; any other systemKubun reads supplier names. Both
            // branches alias the master as m and put the two names at ordinals 6 and 7, so readers
            // need not know which side was read.
            if (systemKubun == 0)
            {
                query.Append("m.TokuisakiMei1, m.TokuisakiMei2 FROM " + base.TableForArea + " t LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = t.TorihikisakiCode");
            }
            else
            {
                query.Append("m.ShiresakiMei1, m.ShiresakiMei2 FROM " + base.TableForArea + " t LEFT JOIN PelrinixShiresaki m ON m.ShiresakiCode = t.TorihikisakiCode");
            }
            // DenpyoDate is compared as an integer, so the yyyyMMdd form keeps numeric order the
            // same as date order.
            query.Append(" WHERE t.SystemKubun = @SystemKubun AND t.Kamoku = @Kamoku AND t.DenpyoDate <= @DateTo");
            // Ordering by counterparty and then date groups each partner's lines in time order,
            // with slip number and row breaking ties on the same day.
            query.Append(" ORDER BY t.TorihikisakiCode, t.DenpyoDate, t.DenpyoNo, t.Gyo");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>
        /// 領収書（H6200）にする売上側の受け入れを読みます：科目が kamoku の発生（増減区分 0）と、増減区分が furikae の振替です。
        /// 列は PelrinixNyukinGateway.SelectReceipts と同じ順で、種別の列は行の科目×10＋増減区分を「,」でつないだものです。伝票番号の順です。
        /// </summary>
        /// <param name="kamoku">発生を読む科目（NSKamokuType の値）</param>
        /// <param name="furikae">読む振替の増減区分（1 売掛金へ、2 前受金へ）</param>
        public virtual IDataReader SelectReceipts(int dateFrom, int dateTo, int denpyoNoFrom, int denpyoNoTo, List<string> tokuisakiCodes, List<int> kamoku, List<short> furikae)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // Each slip becomes one row: its earliest date, its summed amount and a comma list of
            // Kamoku×10+IdoKubun in row order. For example, a slip with a kamoku-3 occurrence
            // followed by a kamoku-3 transfer of kind 1 gives "30,31".
            query.Append("SELECT k.DenpyoNo, MIN(k.DenpyoDate), k.TorihikisakiCode, SUM(k.Kingaku), STRING_AGG(CAST(k.Kamoku * 10 + k.IdoKubun AS VARCHAR), ',' ORDER BY k.Gyo), ");
            query.Append(PelrinixNyukinGateway.ReceiptTokuisakiColumns + " FROM " + base.TableForArea + " k LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = k.TorihikisakiCode");
            query.Append(" WHERE k.SystemKubun = 0");
            PelrinixNyukinGateway.AppendReceiptRange(query, prms, "k.DenpyoDate", "k.DenpyoNo", "k.TorihikisakiCode", dateFrom, dateTo, denpyoNoFrom, denpyoNoTo, tokuisakiCodes);
            // Each list starts with the literal -1 so the IN list is never empty. Parameters are
            // numbered from the list's current size, so kamoku values 5 and 7 become @Kamoku1 and
            // @Kamoku2.
            List<string> kamokus = new List<string>() { "-1" };
            kamoku.ForEach(k => { kamokus.Add("@Kamoku" + kamokus.Count); prms.Add(DatabaseFactory.CreateParameter(kamokus[kamokus.Count - 1], DbType.Int32, k)); });
            List<string> idos = new List<string>() { "-1" };
            furikae.ForEach(f => { idos.Add("@Ido" + idos.Count); prms.Add(DatabaseFactory.CreateParameter(idos[idos.Count - 1], DbType.Int16, f)); });
            // Occurrences (IdoKubun 0) count only for the listed accounts, while the listed
            // transfer kinds are taken from any account.
            query.Append(" AND ((k.IdoKubun = 0 AND k.Kamoku IN (" + string.Join(", ", kamokus) + ")) OR k.IdoKubun IN (" + string.Join(", ", idos) + "))");
            // The customer name columns are grouped on as well, because they are selected without
            // aggregation.
            query.Append(" GROUP BY k.DenpyoNo, k.TorihikisakiCode, " + PelrinixNyukinGateway.ReceiptTokuisakiColumns);
            query.Append(" ORDER BY k.DenpyoNo");
            return base.ExecuteReader(query, prms);
        }
    }
}
