/*
 * Builds a ranked sales list from the sales detail lines that PelrinixUriageMeisai.Read streams
 * for the period and the chosen Denku flags. CalculateOutput copies each reader row into a private
 * Line and filters the list by codes, ranges and bumon group. It then nests the lines by Denku,
 * Key1 and Key2 and hands each Key2 set to Rank. Rank groups that set by Key3, orders and numbers
 * the groups, and folds the rest into one outside row. Sum and Keys build every total and header
 * row, so each BEH4C00 row carries the same key columns.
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
    /// 売上順位表を計算するビジネスコンポーネントです。売上の明細は同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）の売上の行です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH4C00 : ContextBoundObject
    {
        /// <summary>
        /// Reader columns are addressed with the header columns first: M + i reads the i-th column
        /// after the header columns, and N + i reads the i-th column after both the header and
        /// meisai columns, which is where the customer names are read from.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>
        /// 売上日が期間内の売上の明細を、集計する伝区と出力範囲で絞り、（伝区毎なら伝区、）キー１・キー２の組ごとにキー３で集計して、
        /// 順位の基準（キー４：売上・粗利益・数量）の上位（下位）から出す順位の数だけ順位を付けます。残りは順位外の行にまとめ、
        /// 売上・粗利益の構成比（組の計に対する百分率、小数１桁）と累計を付け、キー２の見出しと計、キー１の計、期間の合計を付けて返します。
        /// 売上は税込・税抜の指定に従い、粗利益は税抜の売上から原単価×数量を引いたものです。キー・出力範囲の項目は明細（伝区）とそのマスターから求め
        /// （税率は税額÷税抜金額の百分率）、部門グループを指定すれば、集計方法の部門（担当部門・得意先の主部門）がその部門グループに属する明細だけを集計します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH4C00>> CalculateOutput(BEH4C00Condition condition)
        {
            BusinessEntityResult<List<BEH4C00>> result = new BusinessEntityResult<List<BEH4C00>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Chokusosaki
                | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Hizuke
                | PelrinixKomokuColumns.Project | PelrinixKomokuColumns.Biko | PelrinixKomokuColumns.Tekiyo | PelrinixKomokuColumns.ZeiRitsu);
            // When Refuses returns true, result goes back as it stands before any line is read, so
            // its Target stays unset.
            if (komoku.Refuses(result, condition, "売上順位表", "BCH4C00", IsDenku, condition.Key1, condition.Key2, condition.Key3))
            {
                return result;
            }
            bool[] denkuTarget = { condition.IsKakeUriage, condition.IsGensyu, condition.IsCard, condition.IsOther, condition.IsKessai, condition.IsKariNohin, condition.IsKeiyaku };
            List<Line> lines = new List<Line>();
            PelrinixUriageMeisai.Read(condition.CalcDateFrom, condition.CalcDateTo, 0, 0, denkuTarget, (reader, denku) =>
            {
                // Chooses the customer code column (10 or 9) and the name column pair (N + 2/3 or
                // N + 0/1) together, so every key or range item built on the customer follows
                // InTokuiFlg.
                bool seikyusaki = condition.InTokuiFlg == InTokuiFlg.Seikyusaki;
                decimal kingaku = reader.GetDecimal(M + 23);
                decimal suryo = reader.GetDecimal(M + 18);
                decimal zeigaku = reader.GetDecimal(M + 24);
                // Worked example with kingaku 1000, zeigaku 100, suryo 2 and 300 in column M + 25:
                // Uriage is 1100 under ZeiKomi and 1000 otherwise, Ararieki is 1000 - 300 × 2 =
                // 400 under either tax setting, and ZeiRitsu is 100 × 100 / 1000 = 10. A zero
                // kingaku gives ZeiRitsu 0 instead of a division by zero.
                lines.Add(new Line()
                {
                    Denku = denku,
                    Hizuke = TableGateway.FromDBInt(reader, 3),
                    Tekiyo = TableGateway.FromDBString(reader, 17),
                    Biko = TableGateway.FromDBString(reader, M + 48),
                    TokuisakiCode = TableGateway.FromDBString(reader, seikyusaki ? 10 : 9),
                    TokuisakiMei1 = TableGateway.FromDBString(reader, N + (seikyusaki ? 2 : 0)),
                    TokuisakiMei2 = TableGateway.FromDBString(reader, N + (seikyusaki ? 3 : 1)),
                    ChokusosakiCode = TableGateway.FromDBString(reader, 12),
                    TantosyaCode = TableGateway.FromDBString(reader, 15),
                    BumonCode = TableGateway.FromDBString(reader, 16),
                    ProjectCode = TableGateway.FromDBString(reader, 18),
                    MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + 1),
                    SyohinCode = TableGateway.FromDBString(reader, M + 4),
                    SyohinMei = TableGateway.FromDBString(reader, M + 5),
                    SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                    KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                    Color = TableGateway.FromDBString(reader, M + 8),
                    Size = TableGateway.FromDBString(reader, M + 9),
                    SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                    Suryo = suryo,
                    Uriage = condition.InKomiFlg == InKomiFlg.ZeiKomi ? kingaku + zeigaku : kingaku,
                    Ararieki = kingaku - reader.GetDecimal(M + 25) * suryo,
                    ZeiRitsu = kingaku == 0m ? 0m : Math.Round(zeigaku * 100m / kingaku, 0, MidpointRounding.AwayFromZero),
                });
            });
            // ApplyCodes runs first, with IsDenku and a key function that returns an item's code
            // (the Denku number as text for DenkuGoto). ApplyRanges takes its survivors, and the
            // bumon group filter on the next line sees only what both kept. The l => l projections
            // hand each Line over as its own PelrinixKomokuRow.
            lines = komoku.ApplyRanges(condition, PelrinixHaniFilter.ApplyCodes(condition, lines, IsDenku, (id, l) => KeyOf(komoku, id, l)[0]), l => l);
            lines = komoku.ApplyBumonGroup(lines, l => l, condition.BumonGroupId, condition.BumonGroupCalc);

            List<BEH4C00> rows = new List<BEH4C00>();
            // Without IsDenkuGoto every line falls into one group keyed Denku.Kakeuriage, so there
            // is a single block whose EndRange row is the total for the whole period. With it,
            // there is one block per Denku in enum order.
            foreach (IGrouping<Denku, Line> denku in lines.GroupBy(l => condition.IsDenkuGoto ? l.Denku : Denku.Kakeuriage).OrderBy(g => g.Key))
            {
                List<BEH4C00> denkuRows = new List<BEH4C00>();
                // Sorting before GroupBy makes the groups come out in ordinal order of the Key1
                // code, because GroupBy keeps the order in which keys first appear; the same holds
                // for Key2 below.
                foreach (IGrouping<string, Line> key1 in denku.OrderBy(l => KeyOf(komoku, condition.Key1, l)[0], StringComparer.Ordinal).GroupBy(l => KeyOf(komoku, condition.Key1, l)[0]))
                {
                    string[] k1 = KeyOf(komoku, condition.Key1, key1.First());
                    foreach (IGrouping<string, Line> key2 in key1.OrderBy(l => KeyOf(komoku, condition.Key2, l)[0], StringComparer.Ordinal).GroupBy(l => KeyOf(komoku, condition.Key2, l)[0]))
                    {
                        string[] k2 = KeyOf(komoku, condition.Key2, key2.First());
                        // Begin and Key2Total rows are added only when a Key2 item is chosen; the
                        // Begin row carries keys and no amounts.
                        if (condition.Key2 != KomokuID.None)
                        {
                            denkuRows.Add(Keys(new BEH4C00() { DataKubun = BEH4C00.DataKubunType.Begin, MaxSuryoKeta = Digit.Invalid }, k1, k2, denku.Key));
                        }
                        denkuRows.AddRange(Rank(komoku, condition, key2.ToList(), k1, k2, denku.Key));
                        if (condition.Key2 != KomokuID.None)
                        {
                            denkuRows.Add(Sum(key2, BEH4C00.DataKubunType.Key2Total, k1, k2, denku.Key));
                        }
                    }
                    if (condition.Key1 != KomokuID.None)
                    {
                        denkuRows.Add(Sum(key1, BEH4C00.DataKubunType.Key1Total, k1, new string[3], denku.Key));
                    }
                }
                denkuRows.Add(Sum(denku, BEH4C00.DataKubunType.EndRange, new string[3], new string[3], denku.Key));
                rows.AddRange(denkuRows);
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// キー２の組の明細をキー３で集計し、基準の上位（下位）から順位を付けます。出す順位の数を超えたもの
        /// （0 以下を除く指定なら基準が 0 以下のものも）は順位外の行にまとめます。
        /// </summary>
        private static List<BEH4C00> Rank(PelrinixKomokuResolver komoku, BEH4C00Condition condition, List<Line> lines, string[] k1, string[] k2, Denku denku)
        {
            // Both totals cover every line of the Key2 group, ranked or not. The outside row's
            // cumulative values therefore end at these totals, and its cumulative share is 100.0
            // whenever the total is not zero.
            decimal totalUriage = lines.Sum(l => l.Uriage);
            decimal totalArari = lines.Sum(l => l.Ararieki);
            // Key4Kijyun2 ranks by Ararieki, Key4Kijyun3 by Suryo, and any other Key4 value by
            // Uriage.
            Func<BEH4C00, decimal> basis = r => condition.Key4 == KomokuID.Key4Kijyun2 ? r.Ararieki : condition.Key4 == KomokuID.Key4Kijyun3 ? r.Suryo : r.Uriage;
            List<BEH4C00> items = lines.GroupBy(l => KeyOf(komoku, condition.Key3, l)[0]).Select(g =>
            {
                BEH4C00 row = Sum(g, BEH4C00.DataKubunType.Postings, k1, k2, denku);
                string[] k3 = KeyOf(komoku, condition.Key3, g.First());
                row.Key3Code = k3[0];
                row.Key3Mei1 = k3[1];
                row.Key3Mei2 = k3[2];
                if (condition.Key3 == KomokuID.SyohinKey)
                {
                    Line top = g.First();
                    row.MasterKubun = top.MasterKubun;
                    row.SyohinMei2 = top.SyohinMei2;
                    row.KikakuKataban = top.KikakuKataban;
                    row.Color = top.Color;
                    row.Size = top.Size;
                }
                return row;
            }).ToList();
            // Kai sorts ascending and anything else descending; equal basis values fall back to
            // ordinal Key3 code order, so ties always come out the same way.
            IEnumerable<BEH4C00> ordered = condition.TargetRankType == BEH4C00Condition.RankType.Kai
                ? items.OrderBy(basis).ThenBy(r => r.Key3Code, StringComparer.Ordinal)
                : items.OrderByDescending(basis).ThenBy(r => r.Key3Code, StringComparer.Ordinal);
            List<BEH4C00> ranked = new List<BEH4C00>();
            List<BEH4C00> outside = new List<BEH4C00>();
            foreach (BEH4C00 row in ordered)
            {
                // A row is ranked only while fewer than MaxRank rows are ranked and, if
                // IsExceptZeroOrUnderTarget is set, its basis is above 0; an excluded row uses up
                // no rank. Example, descending with MaxRank 2 and exclusion on, basis 500, 300,
                // 200, 0: 500 and 300 get ranks 1 and 2, while 200 and 0 go outside. In ascending
                // order the same rule sends negative and zero rows outside before positive ones
                // are ranked.
                if (ranked.Count < condition.MaxRank && !(condition.IsExceptZeroOrUnderTarget && basis(row) <= 0m))
                {
                    ranked.Add(row);
                }
                else
                {
                    outside.Add(row);
                }
            }
            List<BEH4C00> result = new List<BEH4C00>();
            decimal uriageRuikei = 0m;
            decimal arariRuikei = 0m;
            foreach (BEH4C00 row in ranked)
            {
                // Juni counts 1, 2, 3 in sorted order, and the running sums make UriageRuikei and
                // ArariRuikei cumulative down the ranked rows.
                row.Juni = result.Count + 1;
                uriageRuikei += row.Uriage;
                arariRuikei += row.Ararieki;
                row.UriageRuikei = uriageRuikei;
                row.ArariRuikei = arariRuikei;
                row.KoseiRitsuUriage = Ritsu(row.Uriage, totalUriage);
                row.KoseiRitsuUriageRuikei = Ritsu(uriageRuikei, totalUriage);
                row.KoseiRitsuArarieki = Ritsu(row.Ararieki, totalArari);
                row.KoseiRitsuArariRuikei = Ritsu(arariRuikei, totalArari);
                result.Add(row);
            }
            // All unranked rows collapse into one FourthInquiryOutside row with no Key3 and no
            // rank; it is left out when every row was ranked.
            if (outside.Count > 0)
            {
                BEH4C00 row = Keys(new BEH4C00()
                {
                    DataKubun = BEH4C00.DataKubunType.FourthInquiryOutside,
                    Suryo = outside.Sum(r => r.Suryo),
                    SuryoKeta = outside.Max(r => r.SuryoKeta),
                    MaxSuryoKeta = outside.Max(r => r.MaxSuryoKeta),
                    Uriage = outside.Sum(r => r.Uriage),
                    Ararieki = outside.Sum(r => r.Ararieki),
                }, k1, k2, denku);
                row.UriageRuikei = uriageRuikei + row.Uriage;
                row.ArariRuikei = arariRuikei + row.Ararieki;
                row.KoseiRitsuUriage = Ritsu(row.Uriage, totalUriage);
                row.KoseiRitsuUriageRuikei = Ritsu(row.UriageRuikei, totalUriage);
                row.KoseiRitsuArarieki = Ritsu(row.Ararieki, totalArari);
                row.KoseiRitsuArariRuikei = Ritsu(row.ArariRuikei, totalArari);
                result.Add(row);
            }
            return result;
        }

        /// <summary>百分率（小数１桁）。分母が 0 なら 0 です。</summary>
        private static decimal Ritsu(decimal value, decimal total)
        {
            // Example: 1 of 3 gives 33.333… and rounds to 33.3, while 1 of 2000 gives 0.05 and
            // rounds away from zero to 0.1.
            return total == 0m ? 0m : Math.Round(value * 100m / total, 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>伝区毎（明細の伝区）の項目なら true</summary>
        private static bool IsDenku(KomokuID id)
        {
            return id == KomokuID.DenkuGoto;
        }

        /// <summary>項目のコード・名称１・名称２を返します（伝区毎は明細の伝区、ほかは明細とそのマスターから求めたもの）。</summary>
        private static string[] KeyOf(PelrinixKomokuResolver komoku, KomokuID id, Line l)
        {
            // For DenkuGoto the code is the enum's integer value as text and both names are null;
            // any other item goes to komoku.Resolve with the Line as its row.
            return IsDenku(id) ? new[] { ((int)l.Denku).ToString(), null, null } : komoku.Resolve(id, l);
        }

        private static BEH4C00 Keys(BEH4C00 row, string[] k1, string[] k2, Denku denku)
        {
            row.Key0Denku = denku;
            row.Key1Code = k1[0];
            row.Key1Mei1 = k1[1];
            row.Key1Mei2 = k1[2];
            row.Key2Code = k2[0];
            row.Key2Mei1 = k2[1];
            row.Key2Mei2 = k2[2];
            return row;
        }

        /// <summary>
        /// Totals Suryo, Uriage and Ararieki over the lines and sets both SuryoKeta and
        /// MaxSuryoKeta to the largest SuryoKeta. An empty list gives 0, because Max throws on an
        /// empty sequence.
        /// </summary>
        private static BEH4C00 Sum(IEnumerable<Line> lines, BEH4C00.DataKubunType kubun, string[] k1, string[] k2, Denku denku)
        {
            List<Line> list = lines.ToList();
            int keta = list.Count == 0 ? 0 : list.Max(l => l.SuryoKeta);
            return Keys(new BEH4C00()
            {
                DataKubun = kubun,
                Suryo = list.Sum(l => l.Suryo),
                SuryoKeta = keta,
                MaxSuryoKeta = keta,
                Uriage = list.Sum(l => l.Uriage),
                Ararieki = list.Sum(l => l.Ararieki),
            }, k1, k2, denku);
        }

        /// <summary>読んだ売上の明細の１行です。</summary>
        private class Line : PelrinixKomokuRow
        {
            public Denku Denku;
            public MasterType MasterKubun;
            public int SuryoKeta;
            public decimal Suryo;
            public decimal Uriage;
            public decimal Ararieki;
        }
    }
}
