/*
 * Builds the product stock list by calling BCSA300 once per warehouse that appears in the stock
 * table, with lots split. Each Goukei row it returns is turned into a unit pairing period totals
 * with the codes used for keys and ranges. The units are filtered by output range and lot
 * condition, then grouped three levels deep. Key1 gives a block, key2 gives an optional heading
 * and subtotal, and key3 gives detail rows. Which of warehouse, product item or lot fills each
 * level depends on the order chosen. Total builds detail rows from ledger totals, Sum builds
 * subtotal and total rows from detail rows, and IsOutput decides which detail rows and lots are
 * shown.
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
    /// 商品別在庫一覧表のビジネスコンポーネントです。期間の繰越・入荷・出荷・在庫は在庫受払（BCSA300）の倉庫・商品・ロットごとの期間合計から求めます。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSA200 : ContextBoundObject
    {
        /// <summary>
        /// 在庫一覧の行を計算します。倉庫別・商品順（倉庫毎なら倉庫、倉庫計なら全倉庫ごと）は、別（Key2）があればその見出し・明細・計を、
        /// 明細は別集計（Key3：商品・商品区分・ロット）ごとに並べます。商品別・倉庫順は毎（Key1：商品・商品区分。ロットなら商品ごとにロットを別として）
        /// ごとに、倉庫毎なら倉庫ごとの明細を並べます。キー１ごとにその計の行を付けます。キー・出力範囲の項目は在庫の商品・倉庫・ロットから求めます。
        /// ロット別（並びの使う毎・別集計がロット）で出力ロットが登録ロットすべてでなければ、その条件（在庫有り・現品有り・期間内入出荷有り）に合う
        /// ロットとロットのない在庫だけを集めます（条件画面は出力ロットをロット別のときだけ選ばせます）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESA200>> CalculateOutput(BESA200Condition condition)
        {
            BusinessEntityResult<List<BESA200>> result = new BusinessEntityResult<List<BESA200>>() { Target = new List<BESA200>() };
            // True for ShohinBetsuZaikoSyukeihyo. In that case the warehouse is key1, Key2 is the
            // heading and Key3 gives the details.
            bool sokoFirst = condition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo;
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            // Only the keys this order actually uses are checked. A refusal returns the error
            // result with an empty list.
            if (komoku.Refuses(result, condition, "商品別在庫一覧表", "BCSA200", sokoFirst ? new[] { condition.Key2, condition.Key3 } : new[] { condition.Key1 }))
            {
                return result;
            }
            // With Meisai, warehouses are kept apart. Otherwise all warehouses fall into one
            // group.
            bool sokoBetsu = condition.CalcType == SokoCalcType.Meisai;
            Dictionary<string, string> sokoList = new Dictionary<string, string>();
            using (IDataReader reader = new PelrinixZaikoGateway().SelectWithSokoMei())
            {
                while (reader.Read())
                {
                    string sokoCode = TableGateway.FromDBString(reader, 0);
                    // Each warehouse is listed once, and the name from its first stock row is
                    // kept.
                    if (!sokoList.ContainsKey(sokoCode))
                    {
                        sokoList.Add(sokoCode, TableGateway.FromDBString(reader, 20));
                    }
                }
            }

            // The number of months in the period, counting both ends. For example, month 11 of one
            // year to month 2 of the next gives 12 + (2 − 11) + 1 = 4. An empty bound, or a
            // reversed range that would give less than 1, leaves 1.
            int months = 1;
            if (!condition.CalcDateFrom.IsEmpty() && !condition.CalcDateTo.IsEmpty())
            {
                int from = (int)condition.CalcDateFrom;
                int to = (int)condition.CalcDateTo;
                months = Math.Max(1, (to / 10000 - from / 10000) * 12 + (to / 100 % 100 - from / 100 % 100) + 1);
            }

            // 倉庫・商品・ロットごとの期間の合計
            List<Tuple<BESA300, PelrinixKomokuRow>> units = new List<Tuple<BESA300, PelrinixKomokuRow>>();
            // Warehouses without any row in the stock table are never passed to the ledger, so
            // their movements do not appear.
            foreach (KeyValuePair<string, string> soko in sokoList)
            {
                BESA300Condition ledger = new BESA300Condition()
                {
                    SysInfo = condition.SysInfo,
                    SelectMode = BESA300.SelectModeType.SyohinZaiko,
                    CalcDateFrom = condition.CalcDateFrom,
                    CalcDateTo = condition.CalcDateTo,
                    SokoCode = soko.Key,
                    IsLotBetsuSyukei = true,
                };
                // Each Goukei row is one warehouse, product and lot. Its Zaikosu is stock at the
                // end of the period, and its Nyukasu and Syukasu are totals for the period.
                foreach (BESA300 total in new BCSA300().CalculateOutput(ledger).Target.Where(row => row.DataKubun == BESA300.DataKubunType.Goukei))
                {
                    // Set here because sokoKey reads the warehouse name from the ledger row.
                    total.SokoMei = soko.Value;
                    units.Add(Tuple.Create(total, new PelrinixKomokuRow()
                    {
                        SokoCode = soko.Key, SyohinCode = total.SyohinCode, SyohinMei = total.SyohinMei, SyohinMei2 = total.SyohinMei2,
                        KikakuKataban = total.KikakuKataban, Color = total.Color, Size = total.Size, LotNo = total.LotNo,
                    }));
                }
            }
            units = komoku.ApplyRanges(condition, units, unit => unit.Item2);
            // The lot condition is applied only when lot is the key that would split lots, and
            // only when not all registered lots are wanted. Units without a lot always pass.
            if (condition.LotOutput != ZaikoLotOutputType.Subete && (sokoFirst ? condition.Key3 : condition.Key1) == KomokuID.LotNoCD)
            {
                units = units.Where(unit => string.IsNullOrEmpty(unit.Item1.LotNo)
                    || IsOutput((ZaikoSyohinOutputType)condition.LotOutput, unit.Item1.Zaikosu, unit.Item1.Nyukasu, unit.Item1.Syukasu)).ToList();
            }

            // キー１～３（コード・名称１・名称２）。選んでいない毎・別集計は商品です。
            KomokuID goto1 = condition.Key1 == KomokuID.None ? KomokuID.SyohinCD : condition.Key1;
            KomokuID betsu3 = condition.Key3 == KomokuID.None ? KomokuID.SyohinCD : condition.Key3;
            // With lot as key1 in product-first order, product becomes key1 and the lot moves to
            // key2. This gives a heading and subtotal for each lot under each product.
            bool lotGoto = !sokoFirst && (goto1 == KomokuID.LotNoCD || goto1 == KomokuID.LotNo);
            // Without warehouse details, the all-null array puts every unit into a single group
            // with key "".
            Func<Tuple<BESA300, PelrinixKomokuRow>, string[]> sokoKey = unit => sokoBetsu ? new[] { unit.Item2.SokoCode, unit.Item1.SokoMei, null } : new string[3];
            // sokoFirst: key1 is the warehouse, key2 is Key2, key3 is Key3 (product by default).
            // Otherwise: key1 is Key1 (or product), key2 is the lot or none, key3 is the
            // warehouse.
            Func<Tuple<BESA300, PelrinixKomokuRow>, string[]> key1 = sokoFirst ? sokoKey : unit => komoku.Resolve(lotGoto ? KomokuID.SyohinCD : goto1, unit.Item2);
            KomokuID key2 = sokoFirst ? condition.Key2 : lotGoto ? goto1 : KomokuID.None;
            Func<Tuple<BESA300, PelrinixKomokuRow>, string[]> key3 = sokoFirst ? unit => komoku.Resolve(betsu3, unit.Item2) : sokoKey;

            List<BESA200> target = new List<BESA200>();
            // Groups are formed on the code only and ordered by ordinal comparison, with a null
            // code treated as "". Names come from the first unit in each group.
            foreach (var group1 in units.GroupBy(unit => key1(unit)[0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                string[] k1 = key1(group1.First());
                List<BESA200> rows = new List<BESA200>();
                foreach (var group2 in group1.GroupBy(unit => komoku.Resolve(key2, unit.Item2)[0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    string[] k2 = komoku.Resolve(key2, group2.First().Item2);
                    List<BESA200> details = new List<BESA200>();
                    foreach (var group3 in group2.GroupBy(unit => key3(unit)[0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                    {
                        BESA300 head = group3.First().Item1;
                        // Merges all ledger totals that share the three codes into one detail row.
                        // The descriptive fields are then copied from the first of them.
                        BESA200 row = Total(group3.Select(unit => unit.Item1), BESA200.DataKubunType.Meisai, k1, k2, key3(group3.First()));
                        row.SyohinMei2 = head.SyohinMei2;
                        row.KikakuKataban = head.KikakuKataban;
                        row.Color = head.Color;
                        row.Size = head.Size;
                        row.LocationNo = head.LocationNo;
                        // Months of stock: stock × months ÷ shipped, rounded to one decimal away
                        // from zero. For example, 30 × 3 ÷ 20 = 4.5. When nothing was shipped the
                        // value is 0.
                        row.ZaikoTsukisu = row.Syukasu == 0m ? 0m : Math.Round(row.Zaikosu * months / row.Syukasu, 1, MidpointRounding.AwayFromZero);
                        // The product condition is tested after the totals are merged, so a detail
                        // row that fails it leaves no trace in the subtotals.
                        if (IsOutput(condition.SyohinOutput, row.Zaikosu, row.Nyukasu, row.Syukasu))
                        {
                            details.Add(row);
                        }
                    }
                    // A key2 group with no detail rows adds neither a heading nor a subtotal.
                    if (details.Count == 0)
                    {
                        continue;
                    }
                    if (key2 != KomokuID.None)
                    {
                        // 別の見出しと計（画面の分類２・分類２計、印刷の項目・キー２の計）
                        rows.Add(Total(new BESA300[0], BESA200.DataKubunType.Koumoku, k1, k2, new string[3]));
                        rows.AddRange(details);
                        rows.Add(Sum(details, BESA200.DataKubunType.Key2Kei, k1, k2));
                    }
                    else
                    {
                        rows.AddRange(details);
                    }
                }
                if (rows.Count == 0)
                {
                    continue;
                }
                // キー１（倉庫・商品）の行の後に、その計の行（画面の倉庫計・商品計・合計、印刷のキー１の計）
                target.AddRange(rows);
                // Only Meisai rows are summed, so the key2 headings and subtotals in rows are not
                // counted twice.
                target.Add(Sum(rows.Where(row => row.DataKubun == BESA200.DataKubunType.Meisai).ToList(), BESA200.DataKubunType.AllTotal, k1, new string[3]));
            }
            result.Target = target;
            return result;
        }

        /// <summary>在庫の明細が埋める列（キー・出力範囲の項目を求めるもの）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Soko | PelrinixKomokuColumns.Lot;

        /// <summary>倉庫・商品・ロットの期間の合計を合わせた行を作ります（キー１～３のコード・名称を入れます）。</summary>
        private static BESA200 Total(IEnumerable<BESA300> totals, BESA200.DataKubunType kubun, string[] k1, string[] k2, string[] k3)
        {
            // A null key1 code becomes "". The quantities are sums over totals, so an empty totals
            // list gives zeros and a digit count of 0.
            BESA200 row = new BESA200()
            {
                DataKubun = kubun,
                Key1Code = k1[0] ?? string.Empty,
                Key1Mei = k1[1],
                Key2Code = k2[0],
                Key2Mei1 = k2[1],
                Key2Mei2 = k2[2],
                Key3Code = k3[0],
                Key3Mei = k3[1],
                Nyukasu = totals.Sum(total => total.Nyukasu),
                Syukasu = totals.Sum(total => total.Syukasu),
                Zaikosu = totals.Sum(total => total.Zaikosu),
                MaxSuryoKeta = (short)totals.Select(total => total.SuryoKeta).DefaultIfEmpty(0).Max(),
            };
            // The opening stock is derived backwards. For example, stock 50 − received 20 +
            // shipped 5 = 35.
            row.KurikoshiZaiko = row.Zaikosu - row.Nyukasu + row.Syukasu;
            row.Genpinsu = row.Zaikosu;
            return row;
        }

        /// <summary>明細の行を合計した計の行を作ります。</summary>
        private static BESA200 Sum(List<BESA200> details, BESA200.DataKubunType kubun, string[] k1, string[] k2)
        {
            // Starts from an empty row to get the keys, then replaces the quantities with sums
            // over the details. Callers always pass at least one detail, which Max requires.
            BESA200 row = Total(new BESA300[0], kubun, k1, k2, new string[3]);
            row.KurikoshiZaiko = details.Sum(detail => detail.KurikoshiZaiko);
            row.Nyukasu = details.Sum(detail => detail.Nyukasu);
            row.Syukasu = details.Sum(detail => detail.Syukasu);
            row.Zaikosu = details.Sum(detail => detail.Zaikosu);
            row.Genpinsu = details.Sum(detail => detail.Genpinsu);
            row.MaxSuryoKeta = details.Max(detail => detail.MaxSuryoKeta);
            return row;
        }

        /// <summary>出す商品（ロット）の条件に合う在庫・入荷・出荷なら true（現品数は在庫数です）。</summary>
        private static bool IsOutput(ZaikoSyohinOutputType output, decimal zaikosu, decimal nyukasu, decimal syukasu)
        {
            // Stock and on-hand quantity are the same value here, so ZaikoAri and GenpinAri test
            // the same thing. Any other choice shows everything.
            switch (output)
            {
                case ZaikoSyohinOutputType.ZaikoAri:
                case ZaikoSyohinOutputType.GenpinAri:
                    return zaikosu != 0m;
                case ZaikoSyohinOutputType.NyuSyukaAri:
                    return nyukasu != 0m || syukasu != 0m;
                default:
                    return true;
            }
        }
    }
}
