/*
 * Computes the sales summary. Sales lines in the date range are read into private Line objects and
 * filtered by output ranges and department group. They are then nested by denku (or kept as one
 * group), key 1, key 2 and key 3. Each key-3 group becomes one data row, surrounded by optional
 * key-2 headings and subtotals and by key-1 totals, and a grand total is added when any line
 * survives. Sum does all the aggregation: it puts each line's amount into one bucket by slip kind
 * or master type, then derives net sales, average price and gross profit from the buckets.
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
    /// 売上集計表を計算するビジネスコンポーネントです。売上の明細は同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）の売上の行です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH4B00 : ContextBoundObject
    {
        /// <summary>
        /// These are reader column offsets. M+n is detail column n, and N+n addresses the name
        /// columns after the header and detail blocks.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>売上の明細の１行です。</summary>
        private class Line : PelrinixKomokuRow
        {
            public int DojiId;
            public Denku Denku;
            public Ku Ku;
            public MasterType MasterKubun;
            public int SuryoKeta, TankaKeta;
            public decimal Suryo, Kingaku, Zeigaku, Genka;
            public decimal[] Komoku;
        }

        /// <summary>
        /// 売上日が期間内の売上の明細を、集計する伝区で絞り、（伝区毎なら伝区、）キー１・キー２の組ごとにキー３で集計します。
        /// 行はキー２の見出し（BUMON_HEAD）、キー３の行（DATA、コードのないものは管理外 KANRIGAI）、キー２の計（MIDASHI）、
        /// キー１の計（SYOGOKEI）、期間の合計（TOTALKEI）の順です。明細は区で分けます：値引は訂正・値引、赤伝・返品は返品、
        /// 雑（名称）は雑売上、諸雑費は諸雑費、そのほかは売上（数量は売上数）です。純売上はこれらの和（諸雑費を除く）、取引合計は
        /// 純売上と諸雑費の和、平均売価は純売上÷純売上数、粗利益は税抜の純売上から原単価×数量を引いたものです。キー・出力範囲の項目は明細とそのマスターから
        /// 求め（税率は税額÷税抜金額の百分率）、部門グループを指定すれば、集計方法の部門（担当部門・得意先の主部門）がその部門グループに属する明細だけを集計します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH4B00>> CalculateOutput(BEH4B00Condition condition)
        {
            BusinessEntityResult<List<BEH4B00>> result = new BusinessEntityResult<List<BEH4B00>>();
            // These are the columns this report fills for the resolver. A key that needs any other
            // column is refused below.
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Chokusosaki
                | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Lot
                | PelrinixKomokuColumns.LotLimit | PelrinixKomokuColumns.Hizuke | PelrinixKomokuColumns.DenpyoNo2 | PelrinixKomokuColumns.Project
                | PelrinixKomokuColumns.Biko | PelrinixKomokuColumns.Tekiyo | PelrinixKomokuColumns.ZeiRitsu);
            if (komoku.Refuses(result, condition, "売上集計表", "BCH4B00", condition.Key1, condition.Key2, condition.Key3))
            {
                return result;
            }
            bool[] denkuTarget = { condition.IsKakeUriage, condition.IsGensyu, condition.IsCard, condition.IsOther, condition.IsKessai, condition.IsKariNohin, condition.IsKeiyaku };
            // When aggregating by billing party, TokuisakiCode and its names are filled from the
            // billing columns (10 and N+2/N+3) instead of the customer columns (9 and N+0/N+1).
            // Every customer key then groups by billing party.
            bool seikyusaki = condition.InTokuiFlg == InTokuiFlg.Seikyusaki;
            List<Line> lines = new List<Line>();
            PelrinixUriageMeisai.Read(condition.CalcDateFrom, condition.CalcDateTo, 0, 0, denkuTarget, (reader, denku) =>
            {
                decimal suryo = reader.GetDecimal(M + 18);
                decimal kingaku = reader.GetDecimal(M + 23);
                // ZeiRitsu is tax ÷ amount in whole percent, e.g. 80 on 1000 gives 8. It is 0 for
                // a zero amount.
                lines.Add(new Line()
                {
                    DojiId = TableGateway.FromDBInt(reader, 0),
                    Denku = denku,
                    Hizuke = TableGateway.FromDBInt(reader, 3),
                    DenpyoNo2 = TableGateway.FromDBString(reader, 7),
                    Tekiyo = TableGateway.FromDBString(reader, 17),
                    Biko = TableGateway.FromDBString(reader, M + 48),
                    ZeiRitsu = kingaku == 0m ? 0m : Math.Round(reader.GetDecimal(M + 24) * 100m / kingaku, 0, MidpointRounding.AwayFromZero),
                    TokuisakiCode = TableGateway.FromDBString(reader, seikyusaki ? 10 : 9),
                    TokuisakiMei1 = TableGateway.FromDBString(reader, N + (seikyusaki ? 2 : 0)),
                    TokuisakiMei2 = TableGateway.FromDBString(reader, N + (seikyusaki ? 3 : 1)),
                    ChokusosakiCode = TableGateway.FromDBString(reader, 12),
                    TantosyaCode = TableGateway.FromDBString(reader, 15),
                    BumonCode = TableGateway.FromDBString(reader, 16),
                    ProjectCode = TableGateway.FromDBString(reader, 18),
                    MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + 1),
                    Ku = (Ku)TableGateway.FromDBShort(reader, M + 3),
                    SyohinCode = TableGateway.FromDBString(reader, M + 4),
                    SyohinMei = TableGateway.FromDBString(reader, M + 5),
                    SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                    KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                    Color = TableGateway.FromDBString(reader, M + 8),
                    Size = TableGateway.FromDBString(reader, M + 9),
                    SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                    TankaKeta = TableGateway.FromDBShort(reader, M + 12),
                    LotNo = TableGateway.FromDBString(reader, M + 14),
                    LotLimit = TableGateway.FromDBInt(reader, M + 15),
                    Suryo = suryo,
                    Kingaku = kingaku,
                    Zeigaku = reader.GetDecimal(M + 24),
                    Genka = reader.GetDecimal(M + 25) * suryo,
                    Komoku = new[] { reader.GetDecimal(M + 39), reader.GetDecimal(M + 40), reader.GetDecimal(M + 41), reader.GetDecimal(M + 42), reader.GetDecimal(M + 43), reader.GetDecimal(M + 44) },
                });
            });

            // Ranges are applied first, then the department group. Line is itself the row the
            // resolver needs, hence the identity selectors.
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, lines, l => l), l => l, condition.BumonGroupId, condition.BumonGroupCalc);
            Func<KomokuID, Line, string[]> KeyOf = komoku.Resolve;
            bool hasKey1 = condition.Key1 != KomokuID.None;
            bool hasKey2 = condition.Key2 != KomokuID.None;
            List<BEH4B00> rows = new List<BEH4B00>();
            // Without IsDenkuGoto, every line is placed under Denku.Kakeuriage, which gives a
            // single outer group. Groups are ordered by the enum's numeric value.
            foreach (IGrouping<Denku, Line> denku in lines.GroupBy(l => condition.IsDenkuGoto ? l.Denku : Denku.Kakeuriage).OrderBy(g => g.Key))
            {
                // Here groups are formed first and then ordered by code using ordinal comparison.
                // The k1 names come from each group's first line.
                foreach (IGrouping<string, Line> key1 in denku.GroupBy(l => KeyOf(condition.Key1, l)[0]).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    string[] k1 = KeyOf(condition.Key1, key1.First());
                    foreach (IGrouping<string, Line> key2 in key1.GroupBy(l => KeyOf(condition.Key2, l)[0]).OrderBy(g => g.Key, StringComparer.Ordinal))
                    {
                        string[] k2 = KeyOf(condition.Key2, key2.First());
                        // Headings and key-2 subtotals appear only when key 2 is set.
                        if (hasKey2)
                        {
                            rows.Add(Keys(new BEH4B00() { DataKubun = BEH4B00.DataKubunType.BUMON_HEAD, Key0Denku = denku.Key }, k1, k2));
                        }
                        // Key-3 groups with a null or empty code sort after all coded groups. The
                        // rest follow in ordinal code order.
                        foreach (IGrouping<string, Line> key3 in key2.GroupBy(l => KeyOf(condition.Key3, l)[0]).OrderBy(g => string.IsNullOrEmpty(g.Key) ? 1 : 0).ThenBy(g => g.Key, StringComparer.Ordinal))
                        {
                            // An empty-code group under a real key 3 is reported as KANRIGAI with
                            // KanrigaiFlag 1. Without key 3, the single group stays DATA.
                            bool kanrigai = condition.Key3 != KomokuID.None && string.IsNullOrEmpty(key3.Key);
                            BEH4B00 row = Sum(key3, kanrigai ? BEH4B00.DataKubunType.KANRIGAI : BEH4B00.DataKubunType.DATA, k1, k2, denku.Key);
                            string[] k3 = KeyOf(condition.Key3, key3.First());
                            row.KanrigaiFlag = kanrigai ? 1 : 0;
                            row.Key3Code = k3[0];
                            row.Key3Mei1 = k3[1];
                            row.Key3Mei2 = k3[2];
                            Line top = key3.First();
                            // The row's SuryoKeta comes from the group's first line. This is
                            // separate from MaxSuryoKeta, which Sum computes over all lines.
                            row.SuryoKeta = top.SuryoKeta;
                            // Product descriptive fields are copied from the group's first line
                            // only when key 3 is a product key.
                            if (condition.Key3 == KomokuID.SYOHIN || condition.Key3 == KomokuID.Syohin)
                            {
                                row.MasterKubun = top.MasterKubun;
                                row.SyohinCode = top.SyohinCode;
                                row.SyohinMei2 = top.SyohinMei2;
                                row.KikakuKataban = top.KikakuKataban;
                                row.Color = top.Color;
                                row.Size = top.Size;
                            }
                            // The lot expiry date is filled only for the lot keys.
                            if (condition.Key3 == KomokuID.LotNoKey || condition.Key3 == KomokuID.LotYukoKigenKey)
                            {
                                row.LotLimit = new IntDate(top.LotLimit);
                            }
                            rows.Add(row);
                        }
                        if (hasKey2)
                        {
                            rows.Add(Sum(key2, BEH4B00.DataKubunType.MIDASHI, k1, k2, denku.Key));
                        }
                    }
                    if (hasKey1)
                    {
                        // In the key-1 total, the key-2 code and names are left null.
                        rows.Add(Sum(key1, BEH4B00.DataKubunType.SYOGOKEI, k1, new string[3], denku.Key));
                    }
                }
            }
            // Unlike the sales detail list, no grand total is added when nothing survives
            // filtering, so an empty input yields an empty list.
            if (lines.Count > 0)
            {
                rows.Add(Sum(lines, BEH4B00.DataKubunType.TOTALKEI, new string[3], new string[3], Denku.Null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// Writes the key-1 and key-2 codes and names into the row and returns that same row, so
        /// calls can be nested.
        /// </summary>
        private static BEH4B00 Keys(BEH4B00 row, string[] k1, string[] k2)
        {
            row.Key1Code = k1[0];
            row.Key1Mei1 = k1[1];
            row.Key1Mei2 = k1[2];
            row.Key2Code = k2[0];
            row.Key2Mei1 = k2[1];
            row.Key2Mei2 = k2[2];
            return row;
        }

        /// <summary>明細を区ごとの金額・数量に分けて合計します。</summary>
        private static BEH4B00 Sum(IEnumerable<Line> lines, BEH4B00.DataKubunType kubun, string[] k1, string[] k2, Denku denku)
        {
            // The lines are materialized once because several aggregates below enumerate them.
            List<Line> list = lines.ToList();
            BEH4B00 row = Keys(new BEH4B00() { DataKubun = kubun, Key0Denku = denku }, k1, k2);
            foreach (Line l in list)
            {
                decimal komi = l.Kingaku + l.Zeigaku;
                // The checks are ordered, so Ku wins over master type. For example, a returned
                // petty-charge line counts as a return, not as a petty charge. Each line lands in
                // exactly one bucket, while tax and cost are added for every line.
                if (l.Ku == Ku.Nebiki)
                {
                    row.TeiseiNebikiZeinuki += l.Kingaku;
                    row.TeiseiNebikiZeikomi += komi;
                }
                else if (l.Ku == Ku.Aka || l.Ku == Ku.Henpin)
                {
                    row.HenpinZeinuki += l.Kingaku;
                    row.HenpinZeikomi += komi;
                    row.Henpinsu += l.Suryo;
                }
                else if (l.MasterKubun == MasterType.PettyCharge)
                {
                    row.SyozapiZeinuki += l.Kingaku;
                    row.SyozapiZeikomi += komi;
                }
                else if (l.MasterKubun == MasterType.Zatsu)
                {
                    row.ZatsuUriageZeinuki += l.Kingaku;
                    row.ZatsuUriageZeikomi += komi;
                }
                else
                {
                    row.UriageSyohinZeinuki += l.Kingaku;
                    row.UriageSyohinZeikomi += komi;
                    row.Syukasu += l.Suryo;
                }
                // The provisional-delivery quantity is counted in addition to the line's bucket,
                // not instead of it.
                if (l.Denku == Denku.KariSeikyusho)
                {
                    row.KariNohinsu += l.Suryo;
                }
                row.SyohizeiTo += l.Zeigaku;
                row.Genka += l.Genka;
            }
            row.UriageTokuisakiZeinuki = row.UriageSyohinZeinuki + row.ZatsuUriageZeinuki;
            row.UriageTokuisakiZeikomi = row.UriageSyohinZeikomi + row.ZatsuUriageZeikomi;
            // Net sales are sales plus miscellaneous sales plus returns plus discounts. Petty
            // charges enter only the transaction total. E.g. sales of 1000, a return of -200 and a
            // petty charge of 50 give net sales of 800 and a total of 850.
            row.JunUriageZeinuki = row.UriageTokuisakiZeinuki + row.HenpinZeinuki + row.TeiseiNebikiZeinuki;
            row.JunUriageZeikomi = row.UriageTokuisakiZeikomi + row.HenpinZeikomi + row.TeiseiNebikiZeikomi;
            row.JunUriagesu = row.Syukasu + row.Henpinsu;
            row.TorihikiGokeiZeinuki = row.JunUriageZeinuki + row.SyozapiZeinuki;
            row.TorihikiGokeiZeikomi = row.JunUriageZeikomi + row.SyozapiZeikomi;
            row.ZeinukiKingaku = row.JunUriageZeinuki;
            // This counts distinct slip ids, e.g. three lines from two slips give 2.
            row.TorihikisakiKaisu = list.Select(l => l.DojiId).Distinct().Count();
            row.MaxSuryoKeta = list.Count == 0 ? 0 : list.Max(l => l.SuryoKeta);
            row.MaxTankaKeta = list.Count == 0 ? 0 : list.Max(l => l.TankaKeta);
            // The average price is net sales ÷ net quantity, rounded to the largest unit-price
            // digit count among the lines, e.g. 800 ÷ 8 = 100. Zero net quantity gives 0.
            row.HeikinBaikaZeinuki = row.JunUriagesu == 0m ? 0m : Math.Round(row.JunUriageZeinuki / row.JunUriagesu, row.MaxTankaKeta, MidpointRounding.AwayFromZero);
            row.HeikinBaikaZeikomi = row.JunUriagesu == 0m ? 0m : Math.Round(row.JunUriageZeikomi / row.JunUriagesu, row.MaxTankaKeta, MidpointRounding.AwayFromZero);
            // Gross profit is tax-exclusive net sales minus the cost of all lines, including
            // petty-charge lines. The margin is in percent to one decimal and is 0 when net sales
            // are zero.
            row.Ararieki = row.JunUriageZeinuki - row.Genka;
            row.RiekiRitsu = row.JunUriageZeinuki == 0m ? 0m : Math.Round(row.Ararieki * 100m / row.JunUriageZeinuki, 1, MidpointRounding.AwayFromZero);
            // Indexes 0–2 are the product values and 3–5 the sales values, matching how Komoku is
            // filled when reading.
            row.SyohinKomoku1 = list.Sum(l => l.Komoku[0]);
            row.SyohinKomoku2 = list.Sum(l => l.Komoku[1]);
            row.SyohinKomoku3 = list.Sum(l => l.Komoku[2]);
            row.UriageKomoku1 = list.Sum(l => l.Komoku[3]);
            row.UriageKomoku2 = list.Sum(l => l.Komoku[4]);
            row.UriageKomoku3 = list.Sum(l => l.Komoku[5]);
            return row;
        }
    }
}
