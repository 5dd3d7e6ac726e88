/*
 * Builds the purchase order list from order lines read through PelrinixHachuGateway.
 * PelrinixKomokuResolver is built for the columns this report fills. It first checks the keys and
 * the department group, and it later applies output ranges, the department group and key
 * resolution to a PelrinixKomokuRow that RowOf projects from each line. Lines that pass the
 * order-number and remaining-quantity filters become detail rows, grouped by Key1, Key2 and slip.
 * Each slip is written as heading, details, tax-rate breakdown, slip total and remarks row,
 * followed by Key2, Key1 and period totals. Sum and ByRate build every non-detail row, and SetKeys
 * stamps key codes and names on all rows.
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
    /// 発注一覧表を計算するビジネスコンポーネントです。発注の明細は発注伝票（PelrinixHachu）の行です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS3200 : ContextBoundObject
    {
        /// <summary>
        /// 発注日・納期・発注Noが範囲内の発注の明細を（発注残のみなら入荷し終えていないものだけ）、キー１・キー２（仕入先・商品）の組ごとに
        /// 伝票ごとに並べます。伝票は見出し（Kubun1）、明細（MeisaiRow）、伝票計の税率内訳（DenpyoZeiritsuUchiwake）、伝票計（DenpyoKei）、
        /// 備考（DenpyoDenkei）の順で、キー２の計（Key2…）、キー１があればその計（Key1…）、最後に期間の計（KikanKei…）を付けます。
        /// 税率は明細の税額÷税抜金額の百分率です。キー・出力範囲・部門グループ（主担当部門：仕入先の主部門）は明細とそのマスターから求めます。
        /// 発注伝票が持たない項目（倉庫・部門・プロジェクト…）のキー・範囲、担当部門での部門グループ、発注データの種類（個別・一括・引当・在庫補充）での
        /// 絞り込みは断ります（発注伝票は発注の方法を持ちません）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES3200>> CalculateOutput(BES3200Condition condition)
        {
            // Target starts as an empty list so that a refused result still carries a list.
            BusinessEntityResult<List<BES3200>> result = new BusinessEntityResult<List<BES3200>>() { Target = new List<BES3200>() };
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            // Both checks receive result; when either returns true the method stops and returns
            // result as it stands.
            if (komoku.Refuses(result, condition, "発注一覧表", "BCS3200", condition.Key1, condition.Key2)
                || komoku.RefusesBumonGroup(result, condition.BumonGroupId, condition.BumonGroupCalc, "発注一覧表", "BCS3200"))
            {
                return result;
            }
            // If any of the four slip types is unchecked, the report is refused with BCS32003, so
            // all four must stay selected.
            if (!condition.IsDataKobetuHachu || !condition.IsDataIkatsuHachu || !condition.IsDataHikiateHachu || !condition.IsDataZaikoHojyu)
            {
                result.SetErrorInfo("BCS32003", "発注一覧表は出力伝票（個別発注・一括発注・引当発注・在庫補充）で絞り込めません（発注伝票は発注の方法を持ちません）。出力伝票をすべて選んでください。");
                return result;
            }

            List<BES3200> lines = new List<BES3200>();
            // Day sends 0 for an empty date; order dates and due dates each bound the query.
            using (IDataReader reader = new PelrinixHachuGateway().SelectForList(
                Day(condition.CalcDateFrom), Day(condition.CalcDateTo), Day(condition.NokiDateFrom), Day(condition.NokiDateTo)))
            {
                while (reader.Read())
                {
                    // Order-number bounds are applied here, not in the query. A 0 on either side
                    // leaves that side open: From 100 with To 0 keeps numbers 100 and above.
                    int hachuNo = reader.GetInt32(2);
                    if ((condition.CalcNoFrom != 0 && hachuNo < condition.CalcNoFrom) || (condition.CalcNoTo != 0 && hachuNo > condition.CalcNoTo))
                    {
                        continue;
                    }
                    decimal hachusu = reader.GetDecimal(13);
                    decimal nyukasu = reader.GetDecimal(14);
                    // Only an exact zero remainder is dropped; a line received beyond its ordered
                    // quantity has a negative remainder and stays.
                    if (condition.OutputOrderType == AcceptOrderType.ZanOnly && hachusu - nyukasu == 0m)
                    {
                        continue;
                    }
                    decimal kingaku = reader.GetDecimal(17);
                    decimal zeigaku = reader.GetDecimal(18);
                    // A due date stored as 0 becomes IntDate.Zero instead of being built from 0.
                    int noki = TableGateway.FromDBInt(reader, 4);
                    // Amount and tax fill both the order columns and the total columns, so detail
                    // and total rows share the columns Sum fills. The tax rate is a rounded
                    // percentage: amount 1,000 with tax 100 gives 10, amount 1,234 with tax 99
                    // gives 8 (from 8.02), and a zero amount gives 0. With 10 ordered, receiving
                    // 10 or more is AllDelivered, 4 is Partial and 0 is None; an ordered quantity
                    // of 0 is never AllDelivered.
                    lines.Add(new BES3200()
                    {
                        DataKubun = BES3200.DataKubunType.MeisaiRow,
                        HeaderId = reader.GetInt32(0),
                        ChumonNo = hachuNo,
                        Hachubi = new IntDate(reader.GetInt32(3)),
                        Noki = noki == 0 ? IntDate.Zero : new IntDate(noki),
                        HachusakiCode = TableGateway.FromDBString(reader, 5),
                        HachusakiMei1 = TableGateway.FromDBString(reader, 19),
                        HachusakiMei2 = TableGateway.FromDBString(reader, 20),
                        SyohinCode = TableGateway.FromDBString(reader, 6),
                        SyohinMei = TableGateway.FromDBString(reader, 7),
                        SyohinMei2 = TableGateway.FromDBString(reader, 8),
                        KikakuKataban = TableGateway.FromDBString(reader, 9),
                        Color = TableGateway.FromDBString(reader, 10),
                        Size = TableGateway.FromDBString(reader, 11),
                        MasterKubun = (MasterType)TableGateway.FromDBShort(reader, 12),
                        MasterKubunSyohin = (MasterType)TableGateway.FromDBShort(reader, 12),
                        Hachusu = hachusu,
                        SuryoKeta = TableGateway.FromDBShort(reader, 15),
                        Tanka = reader.GetDecimal(16),
                        HachuKingaku = kingaku,
                        Gokei = kingaku,
                        SotoZeigaku = zeigaku,
                        SotoZeiGokei = zeigaku,
                        ZeiRitsu = kingaku == 0m ? 0m : Math.Round(zeigaku * 100m / kingaku, 0, MidpointRounding.AwayFromZero),
                        ZeikomiKubun = TaxType.SotoZei,
                        ZeiCalcOutput = zeigaku == 0m ? ZeiCalcOutputType.None : ZeiCalcOutputType.Sotozei,
                        NyukaRuikei = nyukasu,
                        NyukazumiFlag = nyukasu >= hachusu && hachusu != 0m ? ArrivedType.AllDelivered : nyukasu != 0m ? ArrivedType.Partial : ArrivedType.None,
                        Tani = string.Empty,
                        ChokusosakiCode = string.Empty,
                        DenpyoNo2 = string.Empty,
                        ProCode = string.Empty,
                        Tekiyo = string.Empty,
                    });
                }
            }

            // Ranges are applied first and then the department group, each on the row RowOf
            // builds; lines is replaced by the lines that remain.
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, lines, RowOf), RowOf, condition.BumonGroupId, condition.BumonGroupCalc);
            // Resolve returns an array whose first three entries are code, name 1 and name 2,
            // which SetKeys reads.
            Func<KomokuID, BES3200, string[]> KeyOf = (id, l) => komoku.Resolve(id, RowOf(l));
            List<BES3200> rows = new List<BES3200>();
            // A null key code groups with the empty string; ordinal ordering keeps code order
            // independent of culture.
            foreach (IGrouping<string, BES3200> key1 in lines.GroupBy(l => KeyOf(condition.Key1, l)[0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                // Key names for a whole group come from its first line.
                string[] k1 = KeyOf(condition.Key1, key1.First());
                foreach (IGrouping<string, BES3200> key2 in key1.GroupBy(l => KeyOf(condition.Key2, l)[0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    string[] k2 = KeyOf(condition.Key2, key2.First());
                    // Slips are grouped by HeaderId and stay in the order the reader first
                    // returned them; they are not sorted.
                    foreach (IGrouping<int, BES3200> denpyo in key2.GroupBy(l => l.HeaderId))
                    {
                        BES3200 top = denpyo.First();
                        // A heading built from no lines has zero sums but carries the keys and
                        // top's slip header fields.
                        rows.Add(Sum(new BES3200[0], BES3200.DataKubunType.Kubun1, k1, k2, top));
                        foreach (BES3200 line in denpyo)
                        {
                            // The reference comparison marks exactly one detail row per slip as
                            // its first.
                            line.IsFirstMeisai = line == top;
                            SetKeys(line, k1, k2);
                            rows.Add(line);
                        }
                        // The order is part of the output: breakdown rows come before the slip
                        // total, and an empty remarks row closes the slip.
                        rows.AddRange(ByRate(denpyo, BES3200.DataKubunType.DenpyoZeiritsuUchiwake, k1, k2, top));
                        rows.Add(Sum(denpyo, BES3200.DataKubunType.DenpyoKei, k1, k2, top));
                        rows.Add(Sum(new BES3200[0], BES3200.DataKubunType.DenpyoDenkei, k1, k2, top));
                    }
                    rows.AddRange(ByRate(key2, BES3200.DataKubunType.Key2ZeiritsuUchiwake, k1, k2, null));
                    rows.Add(Sum(key2, BES3200.DataKubunType.Key2Kei, k1, k2, null));
                }
                // There are no Key1 totals when Key1 is None or NoNashi. The empty three-element
                // array gives Key2 an empty code and null names.
                if (!IsNoKey(condition.Key1))
                {
                    rows.AddRange(ByRate(key1, BES3200.DataKubunType.Key1ZeiritsuUchiwake, k1, new string[3], null));
                    rows.Add(Sum(key1, BES3200.DataKubunType.Key1Kei, k1, new string[3], null));
                }
            }
            // Period totals exist only when some line survived filtering.
            if (lines.Count > 0)
            {
                rows.AddRange(ByRate(lines, BES3200.DataKubunType.KikanKeiZeiritsuUchiwake, new string[3], new string[3], null));
                rows.Add(Sum(lines, BES3200.DataKubunType.KikanKei, new string[3], new string[3], null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// Maps an empty date to 0 and any other date to its int value.
        /// </summary>
        private static int Day(IntDate date)
        {
            return date.IsEmpty() ? 0 : (int)date;
        }

        /// <summary>
        /// Both None and NoNashi mean "no key" for the Key1 totals check.
        /// </summary>
        private static bool IsNoKey(KomokuID id)
        {
            return id == KomokuID.None || id == KomokuID.NoNashi;
        }

        /// <summary>発注の明細が埋める列（キー・出力範囲の項目を求めるもの）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Hizuke
            | PelrinixKomokuColumns.Noki | PelrinixKomokuColumns.DenpyoNo;

        /// <summary>発注の明細のコードと値（キー・出力範囲の項目を求めるもの）</summary>
        private static PelrinixKomokuRow RowOf(BES3200 l)
        {
            // Copies the fields the resolver reads; dates go in as ints through IntDate's
            // conversion, and DenpyoNo is the order number.
            return new PelrinixKomokuRow()
            {
                ShiresakiCode = l.HachusakiCode, ShiresakiMei1 = l.HachusakiMei1, ShiresakiMei2 = l.HachusakiMei2, SyohinCode = l.SyohinCode, SyohinMei = l.SyohinMei,
                SyohinMei2 = l.SyohinMei2, KikakuKataban = l.KikakuKataban, Color = l.Color, Size = l.Size, Hizuke = (int)l.Hachubi, Noki = (int)l.Noki, DenpyoNo = l.ChumonNo,
            };
        }

        /// <summary>
        /// Codes are turned from null into the empty string; names are copied as they are.
        /// </summary>
        private static void SetKeys(BES3200 row, string[] k1, string[] k2)
        {
            row.Key1Code = k1[0] ?? string.Empty;
            row.Key1Mei1 = k1[1];
            row.Key1Mei2 = k1[2];
            row.Key2Code = k2[0] ?? string.Empty;
            row.Key2Mei1 = k2[1];
            row.Key2Mei2 = k2[2];
        }

        /// <summary>
        /// 計の税率内訳の行を、税率の高い順に税率ごとに作ります。画面・印刷は条件（税率・税率別内訳）で出し分けます。
        /// </summary>
        private static IEnumerable<BES3200> ByRate(IEnumerable<BES3200> lines, BES3200.DataKubunType kubun, string[] k1, string[] k2, BES3200 denpyo)
        {
            // Makes one row per distinct rate, highest first: lines at 8, 10 and 8 yield a 10 row
            // and then an 8 row. Rows are produced lazily, when AddRange enumerates them.
            foreach (IGrouping<decimal, BES3200> rate in lines.GroupBy(l => l.ZeiRitsu).OrderByDescending(g => g.Key))
            {
                // Sum leaves ZeiRitsu unset, so the group's rate is assigned after it.
                BES3200 row = Sum(rate, kubun, k1, k2, denpyo);
                row.ZeiRitsu = rate.Key;
                yield return row;
            }
        }

        /// <summary>明細を合計した行を作ります。伝票の行（見出し・伝票計・備考）なら伝票の発注日・納期・発注先を写します。</summary>
        private static BES3200 Sum(IEnumerable<BES3200> lines, BES3200.DataKubunType kubun, string[] k1, string[] k2, BES3200 denpyo)
        {
            // The lines are copied into a list once, since they are enumerated for several sums
            // and a Max.
            List<BES3200> list = lines.ToList();
            decimal kingaku = list.Sum(l => l.HachuKingaku);
            decimal zeigaku = list.Sum(l => l.SotoZeigaku);
            // The digit count is the largest among the lines, or 0 when there are none; the
            // tax-output kind follows the summed tax.
            BES3200 row = new BES3200()
            {
                DataKubun = kubun,
                SuryoKeta = list.Count == 0 ? 0 : list.Max(l => l.SuryoKeta),
                Hachusu = list.Sum(l => l.Hachusu),
                NyukaRuikei = list.Sum(l => l.NyukaRuikei),
                HachuKingaku = kingaku,
                Gokei = kingaku,
                SotoZeigaku = zeigaku,
                SotoZeiGokei = zeigaku,
                ZeikomiKubun = TaxType.SotoZei,
                ZeiCalcOutput = zeigaku == 0m ? ZeiCalcOutputType.None : ZeiCalcOutputType.Sotozei,
                Tani = string.Empty,
                ChokusosakiCode = string.Empty,
                DenpyoNo2 = string.Empty,
                ProCode = string.Empty,
                Tekiyo = string.Empty,
            };
            // For key and period totals denpyo is null, so the slip header fields stay unset.
            SetKeys(row, k1, k2);
            if (denpyo != null)
            {
                row.HeaderId = denpyo.HeaderId;
                row.ChumonNo = denpyo.ChumonNo;
                row.Hachubi = denpyo.Hachubi;
                row.Noki = denpyo.Noki;
                row.HachusakiCode = denpyo.HachusakiCode;
                row.HachusakiMei1 = denpyo.HachusakiMei1;
                row.HachusakiMei2 = denpyo.HachusakiMei2;
            }
            return row;
        }
    }
}
