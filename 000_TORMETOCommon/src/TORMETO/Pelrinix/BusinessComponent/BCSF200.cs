/*
 * Builds the transfer detail report. It reads transfers in the date range, drops those outside the
 * output ranges, groups them by Key1 and then, optionally, by Key2. The Key1 value is either a
 * warehouse taken from the reader (the receiving or the shipping side, chosen by byNyukaSoko) or,
 * for other items, the value PelrinixKomokuResolver derives from the PelrinixKomokuRow that rowOf
 * builds. Refuses must approve the keys before anything is read. Total builds both the Key2 and
 * the Key1 subtotal rows. BCSF300 reuses this method, SokoKeys and Columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 振替明細表（倉庫から倉庫への在庫の振替の明細）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSF200 : ContextBoundObject
    {
        /// <summary>倉庫ごとに集める毎（Key1）の項目（「なし」は出荷倉庫）</summary>
        internal static readonly KomokuID[] SokoKeys = { KomokuID.None, KomokuID.SokoCode, KomokuID.NyukaSokoCode, KomokuID.AiteSoko, KomokuID.TyoubaSokoKey1, KomokuID.Soko };

        /// <summary>振替の明細が埋める列（キー・出力範囲の項目を求めるもの）</summary>
        internal const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Soko | PelrinixKomokuColumns.Lot
            | PelrinixKomokuColumns.LotLimit | PelrinixKomokuColumns.Hizuke | PelrinixKomokuColumns.DenpyoNo | PelrinixKomokuColumns.Biko;

        /// <summary>
        /// 振替日が範囲に入る振替（終了が空なら開始以降すべて）の明細を、毎（Key1）ごとに集めます。毎が倉庫コード（SokoCode）・
        /// 入荷倉庫・相手倉庫なら入荷倉庫ごとに、ほかの倉庫の毎か「なし」なら出荷倉庫ごとに、商品の項目（商品分類）ならその値ごとにまとめます。
        /// 別（Key2）が「なし」でなければその項目ごとに見出しと計を付け、毎ごとに計を付けます。毎・別はコード順、明細は振替日・伝票番号・行の順です。
        /// 振替が値を持たない別・出力範囲の項目は断ります。順（一覧にあるのは請求先・支払先だけで「なし」はありません）は、振替がどちらも
        /// 持たないので明細の並びを変えません（断ると、この帳票は条件の画面からは出せなくなります）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESF200>> CalculateOutput(BESF200Condition condition)
        {
            BusinessEntityResult<List<BESF200>> result = new BusinessEntityResult<List<BESF200>>() { Target = new List<BESF200>() };
            bool sokoKey = SokoKeys.Contains(condition.Key1);
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            // For a warehouse key, None is passed in place of Key1, so only Key2 and the ranges
            // are checked. When Refuses returns true, the result handed to it is returned without
            // reading anything.
            if (komoku.Refuses(result, condition, "振替明細表", "BCSF200", sokoKey ? KomokuID.None : condition.Key1, condition.Key2))
            {
                return result;
            }
            // SokoCode, NyukaSokoCode and AiteSoko group by the receiving warehouse; None,
            // TyoubaSokoKey1, Soko and every non-warehouse key use the shipping warehouse.
            bool byNyukaSoko = condition.Key1 == KomokuID.SokoCode || condition.Key1 == KomokuID.NyukaSokoCode || condition.Key1 == KomokuID.AiteSoko;
            // Adapter used for the range checks and key resolution. Its warehouse follows the same
            // receiving or shipping choice, and an empty lot limit becomes 0.
            Func<BESF200, PelrinixKomokuRow> rowOf = row => new PelrinixKomokuRow()
            {
                SokoCode = byNyukaSoko ? row.NyukaSoko : row.SyukaSoko, SyohinCode = row.SyohinCode, SyohinMei = row.SyohinMei, SyohinMei2 = row.SyohinMei2,
                KikakuKataban = row.KikakuKataban, Color = row.Color, Size = row.Size, LotNo = row.LotNo, LotLimit = row.LotLimit.IsEmpty() ? 0 : (int)row.LotLimit,
                Hizuke = (int)row.Furikaebi, DenpyoNo = row.DenpyoNo, Biko = row.Biko,
            };
            List<BESF200> details = new List<BESF200>();
            // An empty CalcDateTo becomes 99991231, which leaves the range open at the top.
            using (IDataReader reader = new PelrinixFurikaeGateway().SelectWithSokoMei(
                (int)condition.CalcDateFrom, condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo))
            {
                while (reader.Read())
                {
                    BESF200 row = new BESF200()
                    {
                        DataKubun = BESF200.DataKubunType.明細,
                        HeaderId = TableGateway.FromDBInt(reader, 0),
                        DenpyoNo = TableGateway.FromDBInt(reader, 2),
                        Furikaebi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        SyukaSoko = TableGateway.FromDBString(reader, 4),
                        NyukaSoko = TableGateway.FromDBString(reader, 5),
                        SyohinCode = TableGateway.FromDBString(reader, 6),
                        SyohinMei = TableGateway.FromDBString(reader, 7),
                        SyohinMei2 = TableGateway.FromDBString(reader, 8),
                        KikakuKataban = TableGateway.FromDBString(reader, 9),
                        Color = TableGateway.FromDBString(reader, 10),
                        Size = TableGateway.FromDBString(reader, 11),
                        LotNo = TableGateway.FromDBString(reader, 12),
                        LotLimit = new IntDate(TableGateway.FromDBInt(reader, 13)),
                        Irisu = reader.GetDecimal(14),
                        IrisuKeta = TableGateway.FromDBShort(reader, 15),
                        Hakosu = reader.GetDecimal(16),
                        HakosuKeta = TableGateway.FromDBShort(reader, 17),
                        Suryo = reader.GetDecimal(18),
                        SuryoKeta = TableGateway.FromDBShort(reader, 19),
                        Tani = TableGateway.FromDBString(reader, 20),
                        Tanka = reader.GetDecimal(21),
                        TankaKeta = TableGateway.FromDBShort(reader, 22),
                        Kingaku = reader.GetDecimal(23),
                        Biko = TableGateway.FromDBString(reader, 24),
                    };
                    row.Key1Code = byNyukaSoko ? row.NyukaSoko : row.SyukaSoko;
                    // Columns 25 and 26 hold the shipping and receiving warehouse names, matching
                    // the code chosen just above.
                    row.Key1Mei1 = TableGateway.FromDBString(reader, byNyukaSoko ? 26 : 25);
                    details.Add(row);
                }
            }
            // Runs before Key1 is resolved, so excluded rows never form a group.
            details = komoku.ApplyRanges(condition, details, rowOf);
            if (!sokoKey)
            {
                // Overwrites the warehouse Key1 set while reading. A null code becomes the empty
                // string, so rows lacking the item form one group, which sorts first.
                details.ForEach(row =>
                {
                    string[] key1 = komoku.Resolve(condition.Key1, rowOf(row));
                    row.Key1Code = key1[0] ?? string.Empty;
                    row.Key1Mei1 = key1[1];
                });
            }

            // NoneID also counts as having no Key2.
            bool bySyohin = condition.Key2 != KomokuID.None && condition.Key2 != KomokuID.NoneID;
            List<BESF200> rows = new List<BESF200>();
            // Key1 groups are sorted by code with ordinal comparison; rows inside a group keep the
            // reader's order, because GroupBy preserves it.
            foreach (IGrouping<string, BESF200> soko in details.GroupBy(row => row.Key1Code).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                // The first row supplies Key1Mei1 for the group's headers and totals.
                BESF200 first = soko.First();
                if (bySyohin)
                {
                    // Key2 is resolved for each row; null codes become "" and form one group,
                    // which sorts first.
                    foreach (IGrouping<string, BESF200> syohin in soko.GroupBy(row => komoku.Resolve(condition.Key2, rowOf(row))[0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                    {
                        string[] item = komoku.Resolve(condition.Key2, rowOf(syohin.First()));
                        rows.Add(new BESF200() { DataKubun = BESF200.DataKubunType.振替日, Key1Code = soko.Key, Key1Mei1 = first.Key1Mei1, Key2Code = item[0], Key2Mei1 = item[1] });
                        // The detail rows themselves are changed to carry the Key2 code and name;
                        // no copies are made.
                        rows.AddRange(syohin.Select(row => { row.Key2Code = item[0]; row.Key2Mei1 = item[1]; return row; }));
                        rows.Add(Total(BESF200.DataKubunType.計, syohin, soko.Key, first.Key1Mei1, item[0], item[1]));
                    }
                }
                else
                {
                    rows.AddRange(soko);
                }
                // The Key1 total has no Key2 and sums every detail of the group, whether or not
                // Key2 split it.
                rows.Add(Total(BESF200.DataKubunType.全体, soko, soko.Key, first.Key1Mei1, null, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>明細の数量・金額の計の行を作ります（数量の桁は明細の最大）。</summary>
        private static BESF200 Total(BESF200.DataKubunType kubun, IEnumerable<BESF200> details, string key1Code, string key1Mei1, string key2Code, string key2Mei1)
        {
            // Called only with non-empty groups, so Max always has values. Quantity and amount are
            // summed, and fields that apply to a single line are left unset.
            return new BESF200()
            {
                DataKubun = kubun,
                Key1Code = key1Code,
                Key1Mei1 = key1Mei1,
                Key2Code = key2Code,
                Key2Mei1 = key2Mei1,
                Suryo = details.Sum(row => row.Suryo),
                SuryoKeta = details.Max(row => row.SuryoKeta),
                Kingaku = details.Sum(row => row.Kingaku),
            };
        }
    }
}
