/*
 * Builds the estimate summary report by reading estimate detail lines for a date range into Line
 * objects, filtering them and aggregating them at three key levels. Lines are nested by key-1,
 * key-2 and key-3 codes in ordinal order. Within each key-2 group, lines whose key 3 counts as
 * outside management go into one kanrigai row and the rest into one Data row per key-3 code. Every
 * aggregate row comes from Sum, which splits counts and amounts by decision class. Key-2 and key-1
 * totals are added only when those keys are set, and the grand total only when any line remains.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 見積集計表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH2600 : ContextBoundObject
    {
        /// <summary>
        /// 決定日（未決定の見積は見積日）が期間内の見積の明細を、キー１・キー２・キー３で集計します。キー３の組ごとに
        /// 成約・キャンセル・見積残の数（キー３が商品なら数量、それ以外は見積の件数）と高（税抜・税込）、商品項目・売上項目の合計を出し、
        /// マスターにない商品（キー３が商品のとき）や諸口の得意先（キー３が得意先のとき、コードが全部 0）は管理外の行にまとめます。
        /// キー２の見出しと計、キー１の計、期間の合計を付けて返します。キー・出力範囲の項目は見積の得意先・要件と明細の商品、そのマスターから求め
        /// （見積が持たない部門・担当者・備考・プロジェクト…は断ります）、部門グループは得意先の主部門で絞ります（担当部門では断ります）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH2600>> CalculateOutput(BEH2600Condition condition)
        {
            BusinessEntityResult<List<BEH2600>> result = new BusinessEntityResult<List<BEH2600>>();
            // The flags list the columns Line fills from the query: customer, product and
            // requirement.
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Yoken);
            // Either refusal returns the result before any query runs.
            if (komoku.Refuses(result, condition, "見積集計表", "BCH2600", condition.Key1, condition.Key2, condition.Key3)
                || komoku.RefusesBumonGroup(result, condition.BumonGroupId, condition.BumonGroupCalc, "見積集計表", "BCH2600"))
            {
                return result;
            }
            List<Line> lines = new List<Line>();
            // An empty end date becomes 99991231, so the range has no upper bound.
            using (IDataReader reader = new PelrinixMitsumoriGateway().SelectMeisai(
                (int)condition.CalcDateFrom, condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo))
            {
                while (reader.Read())
                {
                    // The six item columns 16–21 become one array with NULL read as 0; Sum reads
                    // slots 0–2 as product items and 3–5 as sales items.
                    lines.Add(new Line()
                    {
                        MitsumoriNo = TableGateway.FromDBInt(reader, 0),
                        Kubun = (PledgeType)TableGateway.FromDBShort(reader, 1),
                        TokuisakiCode = TableGateway.FromDBString(reader, 2),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 3),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 4),
                        MasterKubun = (MasterType)TableGateway.FromDBShort(reader, 5),
                        SyohinCode = TableGateway.FromDBString(reader, 6),
                        SyohinMei = TableGateway.FromDBString(reader, 7),
                        SyohinMei2 = TableGateway.FromDBString(reader, 8),
                        KikakuKataban = TableGateway.FromDBString(reader, 9),
                        Color = TableGateway.FromDBString(reader, 10),
                        Size = TableGateway.FromDBString(reader, 11),
                        Suryo = reader.GetDecimal(12),
                        SuryoKeta = TableGateway.FromDBShort(reader, 13),
                        Kingaku = reader.GetDecimal(14),
                        Zeigaku = reader.GetDecimal(15),
                        Komoku = Enumerable.Range(16, 6).Select(i => reader.IsDBNull(i) ? 0m : reader.GetDecimal(i)).ToArray(),
                        Yoken = TableGateway.FromDBString(reader, 22),
                    });
                }
            }
            // Line derives from PelrinixKomokuRow, so the identity lambda serves as the row
            // projection for both filters.
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, lines, l => l), l => l, condition.BumonGroupId, condition.BumonGroupCalc);
            // KeyOf gives the code and two names in slots 0–2; grouping uses slot 0 only.
            Func<KomokuID, Line, string[]> KeyOf = komoku.Resolve;

            // With key 3 on product, counts are quantities and digit counts are kept; otherwise
            // counts are numbers of estimates.
            bool bySyohin = condition.Key3 == KomokuID.Syohin;
            List<BEH2600> rows = new List<BEH2600>();
            // Groups follow ordinal code order, and each group's names come from its first line.
            foreach (IGrouping<string, Line> key1 in lines.OrderBy(l => KeyOf(condition.Key1, l)[0], StringComparer.Ordinal).GroupBy(l => KeyOf(condition.Key1, l)[0]))
            {
                string[] k1 = KeyOf(condition.Key1, key1.First());
                foreach (IGrouping<string, Line> key2 in key1.OrderBy(l => KeyOf(condition.Key2, l)[0], StringComparer.Ordinal).GroupBy(l => KeyOf(condition.Key2, l)[0]))
                {
                    string[] k2 = KeyOf(condition.Key2, key2.First());
                    if (condition.Key2 != KomokuID.None)
                    {
                        // A title row is written only when key 2 is chosen; its digit count is
                        // Digit.Invalid.
                        rows.Add(Keys(new BEH2600() { DataKubun = BEH2600.DataKubunType.Title, SuryoKeta = Digit.Invalid }, k1, k2));
                    }
                    // Lines with an empty key-3 code also join the kanrigai row, so no Data row
                    // forms under an empty code.
                    Func<Line, bool> isKanrigai = l => IsKanrigai(condition.Key3, l) || string.IsNullOrEmpty(KeyOf(condition.Key3, l)[0]);
                    List<Line> kanrigai = key2.Where(isKanrigai).ToList();
                    foreach (IGrouping<string, Line> key3 in key2.Where(l => !isKanrigai(l))
                        .OrderBy(l => KeyOf(condition.Key3, l)[0], StringComparer.Ordinal).GroupBy(l => KeyOf(condition.Key3, l)[0]))
                    {
                        Line top = key3.First();
                        string[] k3 = KeyOf(condition.Key3, top);
                        BEH2600 data = Sum(key3, BEH2600.DataKubunType.Data, bySyohin, k1, k2);
                        data.Key3Code = k3[0];
                        data.Key3Mei1 = k3[1];
                        data.Key3Mei2 = k3[2];
                        // Product rows also show the second name, spec, color and size of the
                        // group's first line.
                        if (bySyohin)
                        {
                            data.SyohinMei2 = top.SyohinMei2;
                            data.KikakuKataban = top.KikakuKataban;
                            data.Color = top.Color;
                            data.Size = top.Size;
                        }
                        rows.Add(data);
                    }
                    if (kanrigai.Count > 0)
                    {
                        // The kanrigai row has no key-3 code; KanrigaiFlag marks it.
                        BEH2600 row = Sum(kanrigai, BEH2600.DataKubunType.Kanrigai, bySyohin, k1, k2);
                        row.KanrigaiFlag = 1;
                        rows.Add(row);
                    }
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(Sum(key2, BEH2600.DataKubunType.Key2Kei, bySyohin, k1, k2));
                    }
                }
                if (condition.Key1 != KomokuID.None)
                {
                    // The key-1 total carries no key-2 values, since new string[3] holds null code
                    // and names.
                    rows.Add(Sum(key1, BEH2600.DataKubunType.Key1Kei, bySyohin, k1, new string[3]));
                }
            }
            // The grand total is skipped when no lines remain, so an empty result has no rows.
            if (lines.Count > 0)
            {
                rows.Add(Sum(lines, BEH2600.DataKubunType.Gokei, bySyohin, new string[3], new string[3]));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>管理外（キー３が商品ならマスターにない商品、得意先ならコードが全部 0 の諸口。ほかの項目はコードのないもの）の明細なら true</summary>
        private static bool IsKanrigai(KomokuID key3, Line l)
        {
            if (key3 == KomokuID.Syohin)
            {
                // For product, any master class other than Shohin counts as kanrigai.
                return l.MasterKubun != MasterType.Shohin;
            }
            if (key3 == KomokuID.Tokuisaki)
            {
                // A code made only of zeros counts, e.g. "0000" trims to "" and gives true, while
                // "0010" leaves "1" and gives false; a null or empty code gives false here.
                return !string.IsNullOrEmpty(l.TokuisakiCode) && l.TokuisakiCode.Trim('0').Length == 0;
            }
            // Other keys are never kanrigai by this test; empty codes are caught by the caller's
            // check.
            return false;
        }

        /// <summary>
        /// Copies the key-1 and key-2 code and names into the row and returns it for chaining.
        /// </summary>
        private static BEH2600 Keys(BEH2600 row, string[] k1, string[] k2)
        {
            row.Key1Code = k1[0];
            row.Key1Mei1 = k1[1];
            row.Key1Mei2 = k1[2];
            row.Key2Code = k2[0];
            row.Key2Mei1 = k2[1];
            row.Key2Mei2 = k2[2];
            return row;
        }

        /// <summary>
        /// 明細を決定区分ごとに集計した行を作ります。数は商品別なら数量の合計、それ以外は見積の件数です。
        /// </summary>
        private static BEH2600 Sum(IEnumerable<Line> lines, BEH2600.DataKubunType kubun, bool bySyohin, string[] k1, string[] k2)
        {
            List<Line> list = lines.ToList();
            // Per decision class: the quantity sum when by product, otherwise the number of
            // distinct estimates, e.g. three Ketei lines of estimate 10 and one of estimate 12
            // give 2.
            Func<PledgeType, decimal> su = p => bySyohin
                ? list.Where(l => l.Kubun == p).Sum(l => l.Suryo)
                : list.Where(l => l.Kubun == p).Select(l => l.MitsumoriNo).Distinct().Count();
            Func<PledgeType, decimal> nuki = p => list.Where(l => l.Kubun == p).Sum(l => l.Kingaku);
            // The tax-included amount adds each line's tax to its amount.
            Func<PledgeType, decimal> komi = p => list.Where(l => l.Kubun == p).Sum(l => l.Kingaku + l.Zeigaku);
            // The digit count is 0 when counting estimates, and also for an empty list, so Max is
            // never called on no elements.
            int maxKeta = list.Count == 0 || !bySyohin ? 0 : list.Max(l => l.SuryoKeta);
            return Keys(new BEH2600()
            {
                DataKubun = kubun,
                SuryoKeta = maxKeta,
                MaxSuryoKeta = maxKeta,
                Seiyakusu = su(PledgeType.Ketei),
                SeiyakudakaZeinuki = nuki(PledgeType.Ketei),
                SeiyakudakaZeikomi = komi(PledgeType.Ketei),
                Cancelsu = su(PledgeType.KeteiMihenpin),
                CanceldakaZeinuki = nuki(PledgeType.KeteiMihenpin),
                CanceldakaZeikomi = komi(PledgeType.KeteiMihenpin),
                MitsumoriZansu = su(PledgeType.Mikettei),
                MitsumoriZandakaZeinuki = nuki(PledgeType.Mikettei),
                MitsumoriZandakaZeikomi = komi(PledgeType.Mikettei),
                SyohinKomoku1 = list.Sum(l => l.Komoku[0]),
                SyohinKomoku2 = list.Sum(l => l.Komoku[1]),
                SyohinKomoku3 = list.Sum(l => l.Komoku[2]),
                UriageKomoku1 = list.Sum(l => l.Komoku[3]),
                UriageKomoku2 = list.Sum(l => l.Komoku[4]),
                UriageKomoku3 = list.Sum(l => l.Komoku[5]),
            }, k1, k2);
        }

        /// <summary>読んだ見積の明細の１行です。</summary>
        private class Line : PelrinixKomokuRow
        {
            public int MitsumoriNo;
            public PledgeType Kubun;
            public MasterType MasterKubun;
            public decimal Suryo;
            public int SuryoKeta;
            public decimal Kingaku;
            public decimal Zeigaku;
            /// <summary>
            /// Six item values in query order: three product items, then three sales items.
            /// </summary>
            public decimal[] Komoku;
        }
    }
}
