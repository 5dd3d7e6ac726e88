/*
 * Builds the order detail report from order document lines. CalculateOutput refuses output of the
 * second order number or project up front and lets the resolver refuse unsupported keys. It then
 * reads lines from PelrinixJuchuGateway.SelectForList with order-date, delivery-date and
 * remaining-only filters, applies the order-number range in code and computes each line's tax
 * rate, cost, profit, shipping state and backlog. After range and department-group filtering,
 * lines are nested by key-1 and key-2 code and then by document. Each level's total comes from
 * Sum, followed by per-tax-rate rows from ByRate, and a period total with its rate breakdown ends
 * the list when any line remains.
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
    /// 受注明細表を計算するビジネスコンポーネントです。受注の明細は受注伝票（PelrinixJuchu）の行です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH3200 : ContextBoundObject
    {
        /// <summary>
        /// 受注日・納期・受注Noが範囲内の受注の明細を（受注残のみなら出荷し終えていないものだけ）、キー１・キー２の組ごとに
        /// 伝票ごとに並べます。伝票は見出し（Koumoku。キー２のコード・名称）、明細（Meisai）、伝票計（DenpyoKei）の順で、キー２があればその計（BetsuKei）、
        /// キー１があればその計（MaiKei）、最後に期間の合計（KikanGoukei）を付け、どの計にも続けて税率ごとの内訳（…ZeiRitsuUchiwake）を付けます。
        /// 税率は明細の税額÷税抜金額の百分率です。受注残数は受注数－出荷数、受注残高は受注残数×単価、原価は原単価×受注数、粗利益は税抜金額－原価、
        /// 利益率は粗利益÷税抜金額の百分率（小数１桁）です。単位は商品の台帳の単位です。受注の表が持たない受注No2・プロジェクトの出力はしません（指定があれば誤りです）。
        /// キー・出力範囲の項目は明細とそのマスターから求め（求められない項目は断ります）、
        /// 部門グループを指定すれば、集計方法の部門（担当部門・得意先の主部門）がその部門グループに属する明細だけを集計します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH3200>> CalculateOutput(BEH3200Condition condition)
        {
            // This check runs before the result and resolver are created and returns an error
            // result with code BCH32001.
            if (condition.IsJucNo2 || condition.IsProject)
            {
                BusinessEntityResult<List<BEH3200>> refused = new BusinessEntityResult<List<BEH3200>>() { Status = BusinessStatus.Error };
                refused.SetErrorInfo("BCH32001", "受注明細表は受注No2・プロジェクトを出力できません（受注伝票はこれらを持ちません）。出力項目から外してください。");
                return refused;
            }
            BusinessEntityResult<List<BEH3200>> result = new BusinessEntityResult<List<BEH3200>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            // Only the key check can refuse here; the department group is applied as a filter
            // below.
            if (komoku.Refuses(result, condition, "受注明細表", "BCH3200", condition.Key1, condition.Key2))
            {
                return result;
            }
            List<BEH3200> lines = new List<BEH3200>();
            // Day turns empty dates into 0; the last argument requests remaining orders only.
            using (IDataReader reader = new PelrinixJuchuGateway().SelectForList(
                Day(condition.CalcDateFrom), Day(condition.CalcDateTo), Day(condition.NokiDateFrom), Day(condition.NokiDateTo),
                condition.OutputOrderType == AcceptOrderType.ZanOnly))
            {
                while (reader.Read())
                {
                    int denpyoNo = reader.GetInt32(2);
                    // A zero bound leaves that side open, e.g. From 100 with To 0 keeps numbers
                    // from 100 up.
                    if ((condition.CalcNoFrom != 0 && denpyoNo < condition.CalcNoFrom) || (condition.CalcNoTo != 0 && denpyoNo > condition.CalcNoTo))
                    {
                        continue;
                    }
                    decimal suryo = reader.GetDecimal(18);
                    decimal tanka = reader.GetDecimal(20);
                    decimal kingaku = reader.GetDecimal(21);
                    decimal zeigaku = reader.GetDecimal(22);
                    decimal syukasu = reader.GetDecimal(24);
                    // Cost is unit cost times quantity rounded to a whole number, e.g. 12.5 × 3 =
                    // 37.5 gives 38.
                    decimal genka = Math.Round(reader.GetDecimal(23) * suryo, 0, MidpointRounding.AwayFromZero);
                    // Zero dates from the query become IntDate.Zero below rather than new
                    // IntDate(0).
                    int noki = TableGateway.FromDBInt(reader, 4);
                    int lotLimit = TableGateway.FromDBInt(reader, 17);
                    // Tax rate is the whole percent of tax over amount, e.g. 100 on 1000 gives 10,
                    // and Gokei holds the tax-excluded amount. Shipping is AllDelivered once the
                    // shipped quantity reaches a nonzero order quantity, Partial when some has
                    // shipped, else None. For example, 10 ordered, 4 shipped at unit price 120
                    // gives Partial, a backlog of 6 and a backlog amount of 720.
                    lines.Add(new BEH3200()
                    {
                        DataKubun = BEH3200.DataKubunType.Meisai,
                        HeaderId = reader.GetInt32(0),
                        JuchuNo = denpyoNo,
                        Juchubi = new IntDate(reader.GetInt32(3)),
                        Noki = noki == 0 ? IntDate.Zero : new IntDate(noki),
                        TokuisakiCode = TableGateway.FromDBString(reader, 5),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 31),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 32),
                        ChokusosakiCode = TableGateway.FromDBString(reader, 6) ?? string.Empty,
                        MasterKubun = (MasterType)TableGateway.FromDBShort(reader, 9),
                        MasterKubunSyohin = (MasterType)TableGateway.FromDBShort(reader, 9),
                        SyohinCode = TableGateway.FromDBString(reader, 10),
                        SyohinMei = TableGateway.FromDBString(reader, 11),
                        SyohinMei2 = TableGateway.FromDBString(reader, 12),
                        KikakuKataban = TableGateway.FromDBString(reader, 13),
                        Color = TableGateway.FromDBString(reader, 14),
                        Size = TableGateway.FromDBString(reader, 15),
                        LotNo = TableGateway.FromDBString(reader, 16),
                        LotLimit = lotLimit == 0 ? IntDate.Zero : new IntDate(lotLimit),
                        Juchusu = suryo,
                        SuryoKeta = TableGateway.FromDBShort(reader, 19),
                        Tanka = tanka,
                        JuchuKingaku = kingaku,
                        JunJuchuKingaku = kingaku,
                        Gokei = kingaku,
                        SotoZeigaku = zeigaku,
                        SotoZeiGokei = zeigaku,
                        ZeiRitsu = kingaku == 0m ? 0m : Math.Round(zeigaku * 100m / kingaku, 0, MidpointRounding.AwayFromZero),
                        ZeikomiKubun = TaxType.Gaikomi,
                        ZeiCalcOutput = zeigaku == 0m ? ZeiCalcOutputType.None : ZeiCalcOutputType.Sotozei,
                        Genka = genka,
                        Ararieki = kingaku - genka,
                        RiekiRitsu = Ritsu(kingaku - genka, kingaku),
                        SyukaRuikei = syukasu,
                        SyukazumiFlag = syukasu >= suryo && suryo != 0m ? ArrivedType.AllDelivered : syukasu != 0m ? ArrivedType.Partial : ArrivedType.None,
                        JuchuZansu = suryo - syukasu,
                        JuchuZandaka = Math.Round((suryo - syukasu) * tanka, 0, MidpointRounding.AwayFromZero),
                        SyohinKomoku1 = reader.GetDecimal(25),
                        SyohinKomoku2 = reader.GetDecimal(26),
                        SyohinKomoku3 = reader.GetDecimal(27),
                        UriageKomoku1 = reader.GetDecimal(28),
                        UriageKomoku2 = reader.GetDecimal(29),
                        UriageKomoku3 = reader.GetDecimal(30),
                        DenpyoNo2 = string.Empty,
                        ProCode = string.Empty,
                        Tani = TableGateway.FromDBString(reader, 33) ?? string.Empty,
                        BumonCode = TableGateway.FromDBString(reader, 7),
                        TantosyaCode = TableGateway.FromDBString(reader, 8),
                    });
                }
            }

            // Ranges are applied first, then the department group, both reading lines through
            // RowOf.
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, lines, RowOf), RowOf, condition.BumonGroupId, condition.BumonGroupCalc);
            // Resolves a key ID for a line to the code and two names in slots 0–2.
            Func<KomokuID, BEH3200, string[]> KeyOf = (id, l) => komoku.Resolve(id, RowOf(l));
            bool hasKey1 = condition.Key1 != KomokuID.None;
            bool hasKey2 = condition.Key2 != KomokuID.None;
            List<BEH3200> rows = new List<BEH3200>();
            // Key groups are sorted by code ordinal; lines inside a group keep query order.
            foreach (IGrouping<string, BEH3200> key1 in lines.GroupBy(l => KeyOf(condition.Key1, l)[0]).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                string[] k1 = KeyOf(condition.Key1, key1.First());
                foreach (IGrouping<string, BEH3200> key2 in key1.GroupBy(l => KeyOf(condition.Key2, l)[0]).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    string[] k2 = KeyOf(condition.Key2, key2.First());
                    // Documents appear in the order of their first line, not sorted by number.
                    foreach (IGrouping<int, BEH3200> denpyo in key2.GroupBy(l => l.HeaderId))
                    {
                        BEH3200 top = denpyo.First();
                        // The header row has zero totals but copies the date, delivery date,
                        // customer and direct-delivery code from the document's first line.
                        BEH3200 header = Sum(new BEH3200[0], BEH3200.DataKubunType.Koumoku, k1, top);
                        header.Key2Code = k2[0];
                        header.Key2Mei1 = k2[1];
                        header.Key2Mei2 = k2[2];
                        rows.Add(header);
                        foreach (BEH3200 line in denpyo)
                        {
                            // Detail lines are added as the read objects themselves, so the flag
                            // and key-1 fields are set on them directly.
                            line.IsFirstMeisai = line == top;
                            SetKey1(line, k1);
                            rows.Add(line);
                        }
                        // The document total is followed by its rate rows and a DenpyoKeiHosoku
                        // row that has zero totals and carries only key-1 and document fields.
                        rows.Add(Sum(denpyo, BEH3200.DataKubunType.DenpyoKei, k1, top));
                        rows.AddRange(ByRate(denpyo, BEH3200.DataKubunType.DenpyoKeiZeiRitsuUchiwake, k1, top));
                        rows.Add(Sum(new BEH3200[0], BEH3200.DataKubunType.DenpyoKeiHosoku, k1, top));
                    }
                    if (hasKey2)
                    {
                        // Key-2 and key-1 totals pass null, so no document fields are copied.
                        rows.Add(Sum(key2, BEH3200.DataKubunType.BetsuKei, k1, null));
                        rows.AddRange(ByRate(key2, BEH3200.DataKubunType.BetsuKeiZeiRitsuUchiwake, k1, null));
                    }
                }
                if (hasKey1)
                {
                    rows.Add(Sum(key1, BEH3200.DataKubunType.MaiKei, k1, null));
                    rows.AddRange(ByRate(key1, BEH3200.DataKubunType.MaiKeiZeiRitsuUchiwake, k1, null));
                }
            }
            if (lines.Count > 0)
            {
                // The period total and its rate rows use empty keys and are skipped when nothing
                // remains.
                rows.Add(Sum(lines, BEH3200.DataKubunType.KikanGoukei, new string[3], null));
                rows.AddRange(ByRate(lines, BEH3200.DataKubunType.KikanGoukeiZeiRitsuUchiwake, new string[3], null));
            }
            result.Target = rows;
            return result;
        }

        private static int Day(IntDate date)
        {
            // Empty dates become 0 for the query.
            return date.IsEmpty() ? 0 : (int)date;
        }

        private static decimal Ritsu(decimal ararieki, decimal kingaku)
        {
            // Margin to one decimal, e.g. 1 on 3 gives 33.3; a zero amount gives 0.
            return kingaku == 0m ? 0m : Math.Round(ararieki * 100m / kingaku, 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>受注の明細が埋める列（キー・出力範囲の項目を求めるもの）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Chokusosaki | PelrinixKomokuColumns.Syohin
            | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Lot | PelrinixKomokuColumns.LotLimit
            | PelrinixKomokuColumns.Hizuke | PelrinixKomokuColumns.Noki | PelrinixKomokuColumns.DenpyoNo | PelrinixKomokuColumns.SyohinKomoku;

        /// <summary>受注の明細のコードと値（キー・出力範囲の項目を求めるもの）</summary>
        private static PelrinixKomokuRow RowOf(BEH3200 l)
        {
            // Copies only the fields the resolver reads; dates are passed as ints.
            return new PelrinixKomokuRow()
            {
                TokuisakiCode = l.TokuisakiCode, TokuisakiMei1 = l.TokuisakiMei1, TokuisakiMei2 = l.TokuisakiMei2, ChokusosakiCode = l.ChokusosakiCode,
                SyohinCode = l.SyohinCode, SyohinMei = l.SyohinMei, SyohinMei2 = l.SyohinMei2, KikakuKataban = l.KikakuKataban, Color = l.Color, Size = l.Size,
                BumonCode = l.BumonCode, TantosyaCode = l.TantosyaCode, LotNo = l.LotNo, LotLimit = (int)l.LotLimit, Hizuke = (int)l.Juchubi, Noki = (int)l.Noki,
                DenpyoNo = l.JuchuNo, SyohinKomoku1 = l.SyohinKomoku1, SyohinKomoku2 = l.SyohinKomoku2, SyohinKomoku3 = l.SyohinKomoku3,
            };
        }

        private static void SetKey1(BEH3200 row, string[] k1)
        {
            row.Key1Code = k1[0];
            row.Key1Mei1 = k1[1];
            row.Key1Mei2 = k1[2];
        }

        /// <summary>
        /// 計の税率内訳の行を、税率の高い順に税率ごとに作ります（先頭の行は IsTopTotal）。画面・印刷は条件（税率・税率別内訳）で出し分けます。
        /// </summary>
        private static IEnumerable<BEH3200> ByRate(IEnumerable<BEH3200> lines, BEH3200.DataKubunType kubun, string[] k1, BEH3200 denpyo)
        {
            // Only the first row yielded by each call is marked as top.
            bool top = true;
            // Rates come in descending order, e.g. 10 before 8; each row's ZeiRitsu is set from
            // the group key because Sum leaves it unset.
            foreach (IGrouping<decimal, BEH3200> rate in lines.GroupBy(l => l.ZeiRitsu).OrderByDescending(g => g.Key))
            {
                BEH3200 row = Sum(rate, kubun, k1, denpyo);
                row.ZeiRitsu = rate.Key;
                row.IsTopTotal = top;
                top = false;
                yield return row;
            }
        }

        /// <summary>明細を合計した行を作ります。伝票の行（見出し・伝票計）なら伝票の受注日・納期・得意先を写します。</summary>
        private static BEH3200 Sum(IEnumerable<BEH3200> lines, BEH3200.DataKubunType kubun, string[] k1, BEH3200 denpyo)
        {
            // The lines are materialized once, so every total reads the same list.
            List<BEH3200> list = lines.ToList();
            decimal kingaku = list.Sum(l => l.JuchuKingaku);
            decimal zeigaku = list.Sum(l => l.SotoZeigaku);
            decimal genka = list.Sum(l => l.Genka);
            // SuryoKeta is the largest digit count, 0 for an empty list; Gokei stays tax-excluded
            // as on the lines; the direct-delivery code is blank unless a document line is given.
            BEH3200 row = new BEH3200()
            {
                DataKubun = kubun,
                SuryoKeta = list.Count == 0 ? 0 : list.Max(l => l.SuryoKeta),
                Juchusu = list.Sum(l => l.Juchusu),
                JuchuKingaku = kingaku,
                JunJuchuKingaku = kingaku,
                Gokei = kingaku,
                SotoZeigaku = zeigaku,
                SotoZeiGokei = zeigaku,
                ZeikomiKubun = TaxType.Gaikomi,
                ZeiCalcOutput = zeigaku == 0m ? ZeiCalcOutputType.None : ZeiCalcOutputType.Sotozei,
                Genka = genka,
                Ararieki = kingaku - genka,
                RiekiRitsu = Ritsu(kingaku - genka, kingaku),
                JuchuZansu = list.Sum(l => l.JuchuZansu),
                JuchuZandaka = list.Sum(l => l.JuchuZandaka),
                SyohinKomoku1 = list.Sum(l => l.SyohinKomoku1),
                SyohinKomoku2 = list.Sum(l => l.SyohinKomoku2),
                SyohinKomoku3 = list.Sum(l => l.SyohinKomoku3),
                UriageKomoku1 = list.Sum(l => l.UriageKomoku1),
                UriageKomoku2 = list.Sum(l => l.UriageKomoku2),
                UriageKomoku3 = list.Sum(l => l.UriageKomoku3),
                DenpyoNo2 = string.Empty,
                ProCode = string.Empty,
                ChokusosakiCode = string.Empty,
            };
            SetKey1(row, k1);
            // For document rows, header fields are copied from the given line.
            if (denpyo != null)
            {
                row.HeaderId = denpyo.HeaderId;
                row.JuchuNo = denpyo.JuchuNo;
                row.Juchubi = denpyo.Juchubi;
                row.Noki = denpyo.Noki;
                row.TokuisakiCode = denpyo.TokuisakiCode;
                row.TokuisakiMei1 = denpyo.TokuisakiMei1;
                row.TokuisakiMei2 = denpyo.TokuisakiMei2;
                row.ChokusosakiCode = denpyo.ChokusosakiCode;
            }
            return row;
        }
    }
}
