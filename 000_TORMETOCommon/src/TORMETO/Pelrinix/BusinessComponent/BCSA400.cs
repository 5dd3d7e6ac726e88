/*
 * Builds the rows of a stock list by warehouse and item. It reads every stock row once to collect
 * warehouse names and a quantity-weighted unit price per warehouse and item. For each warehouse it
 * then takes the Goukei totals from BCSA300 over the stock period and drops items that fail the
 * output choice. The remaining items go through the output ranges and are grouped on up to three
 * key levels into heading, detail and total rows. The month count taken from the period feeds the
 * stock-months figure in every row that Sum builds.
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
    /// 商品別・在庫一覧表のビジネスコンポーネントです。倉庫・商品ごとの繰越・入荷・出荷・在庫は在庫受払（BCSA300）の
    /// 在庫の期間（システム管理情報の ZaiYMDFrom～ZaiYMDTo）の合計から、評価単価は在庫（PelrinixZaiko）の評価単価
    /// （ロットが複数なら数量の加重平均）から求め、在庫金額は在庫数×評価単価（円未満四捨五入）です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSA400 : ContextBoundObject
    {
        /// <summary>倉庫・商品ごとの１件（集計のもと）</summary>
        private class Unit
        {
            /// <summary>
            /// Warehouse code and name come from the stock read, not from the ledger row.
            /// </summary>
            public string SokoCode;
            public string SokoMei;
            /// <summary>
            /// The ledger Goukei row for this warehouse and item; Sum takes its in, out and stock
            /// quantities.
            /// </summary>
            public BESA300 Total;
            /// <summary>
            /// Stays 0, as does TankaKeta, when no stock row has this warehouse and item, so the
            /// item's stock amount is 0.
            /// </summary>
            public decimal HyokaTanka;
            public short TankaKeta;
            /// <summary>キー・出力範囲の項目を求める倉庫・商品のコードと値</summary>
            public PelrinixKomokuRow Row;
        }

        /// <summary>
        /// 一覧の行を計算します。キー１（倉庫別・商品順なら倉庫、全倉庫の合計なら１つ、商品別・倉庫順なら商品か商品区分）ごとに、
        /// キー２（商品区分・ガイド）を選んでいればその見出し・明細・キー２の計を、明細はキー３（倉庫別・商品順なら商品か商品区分、
        /// 商品別・倉庫順なら倉庫）ごとに並べ、最後にキー１の計を付けます。キー・出力範囲の項目は在庫の倉庫・商品とその属性から求めます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESA400>> CalculateOutput(BESA400Condition condition)
        {
            // The target starts empty, so an early return hands back an empty list.
            BusinessEntityResult<List<BESA400>> result = new BusinessEntityResult<List<BESA400>>() { Target = new List<BESA400>() };
            // True for the Zaiko order: key 1 is then the warehouse and key 3 the item-side key.
            // Otherwise key 1 is item-side and key 3 is the warehouse.
            bool sokoFirst = condition.Order == PelrinixOrderType.Zaiko;
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Soko);
            // The item-side key passed to Refuses is key 3 or key 1, depending on the order. When
            // Refuses returns true, no rows are built.
            if (komoku.Refuses(result, condition, "商品別・在庫一覧表", "BCSA400", condition.Key2, sokoFirst ? condition.Key3 : condition.Key1))
            {
                return result;
            }
            // Without SysInfo both dates are empty, and months stays 1.
            IntDate from = condition.SysInfo == null ? new IntDate() : condition.SysInfo.ZaiYMDFrom;
            IntDate to = condition.SysInfo == null ? new IntDate() : condition.SysInfo.ZaiYMDTo;
            int months = 1;
            if (!from.IsEmpty() && !to.IsEmpty())
            {
                int f = (int)from;
                int t = (int)to;
                // Reads the dates as yyyymmdd integers and counts months inclusively. A November
                // start and a February end of the next year give 1*12 + (2-11) + 1 = 4. The floor
                // of 1 covers an end that comes before the start.
                months = Math.Max(1, (t / 10000 - f / 10000) * 12 + (t / 100 % 100 - f / 100 % 100) + 1);
            }

            // 倉庫と評価単価（倉庫・商品ごとの数量と金額）
            Dictionary<string, string> sokoList = new Dictionary<string, string>();
            // Per "warehouse<TAB>item": [0] total quantity, [1] total of quantity×price, [2] first
            // row's price, [3] largest price decimal places.
            Dictionary<string, decimal[]> valuation = new Dictionary<string, decimal[]>();
            using (IDataReader reader = new PelrinixZaikoGateway().SelectWithSokoMei())
            {
                while (reader.Read())
                {
                    string sokoCode = TableGateway.FromDBString(reader, 0);
                    // Several stock rows can share a warehouse, so only the first name is kept.
                    if (!sokoList.ContainsKey(sokoCode))
                    {
                        sokoList.Add(sokoCode, TableGateway.FromDBString(reader, 20));
                    }
                    // The same tab-joined key is rebuilt at the lookup below, so both must stay in
                    // the same form.
                    string key = sokoCode + "\t" + TableGateway.FromDBString(reader, 1);
                    decimal[] sum;
                    if (!valuation.TryGetValue(key, out sum))
                    {
                        sum = new decimal[4];
                        valuation.Add(key, sum);
                        // Keeps the first row's price as a fallback for when the quantities sum to
                        // zero.
                        sum[2] = reader.GetDecimal(12);
                    }
                    decimal suryo = reader.GetDecimal(10);
                    sum[0] += suryo;
                    sum[1] += suryo * reader.GetDecimal(12);
                    sum[3] = Math.Max(sum[3], TableGateway.FromDBShort(reader, 13));
                }
            }

            List<Unit> units = new List<Unit>();
            foreach (KeyValuePair<string, string> soko in sokoList)
            {
                BESA300Condition ledger = new BESA300Condition()
                {
                    SysInfo = condition.SysInfo,
                    SelectMode = BESA300.SelectModeType.SyohinZaiko,
                    CalcDateFrom = from,
                    CalcDateTo = to,
                    SokoCode = soko.Key,
                };
                // One ledger call per warehouse; only its Goukei rows (one per item) are used.
                foreach (BESA300 total in new BCSA300().CalculateOutput(ledger).Target.Where(row => row.DataKubun == BESA300.DataKubunType.Goukei))
                {
                    Unit unit = new Unit() { SokoCode = soko.Key, SokoMei = soko.Value, Total = total };
                    decimal[] sum;
                    if (valuation.TryGetValue(soko.Key + "\t" + total.SyohinCode, out sum))
                    {
                        // Weighted average: 10 at 100 and 30 at 120 give (1000 + 3600) / 40 = 115,
                        // rounded to the largest decimal places. A zero total quantity takes the
                        // first price and avoids dividing by zero.
                        unit.HyokaTanka = sum[0] == 0m ? sum[2] : Math.Round(sum[1] / sum[0], (int)sum[3], MidpointRounding.AwayFromZero);
                        unit.TankaKeta = (short)sum[3];
                    }
                    unit.Row = new PelrinixKomokuRow()
                    {
                        SokoCode = soko.Key, SyohinCode = total.SyohinCode, SyohinMei = total.SyohinMei, SyohinMei2 = total.SyohinMei2,
                        KikakuKataban = total.KikakuKataban, Color = total.Color, Size = total.Size,
                    };
                    // Items are dropped here, before the ranges are applied.
                    if (IsOutput(condition.SyohinOutput, total))
                    {
                        units.Add(unit);
                    }
                }
            }

            // Ranges are tested on the warehouse and item values held in Row.
            units = komoku.ApplyRanges(condition, units, unit => unit.Row);
            // Only in the warehouse-first order: every warehouse then falls into a single key-1
            // group with an empty code.
            bool allSoko = sokoFirst && condition.CalcType == SokoCalcType.AllSoko;
            // 明細・キー１の項目（選んでいなければ商品）
            Func<Unit, KomokuID, string[]> keyOf = (unit, id) => id == KomokuID.Nashi
                ? new[] { unit.Total.SyohinCode, unit.Total.SyohinMei, unit.Total.SyohinMei2 } : komoku.Resolve(id, unit.Row);
            Func<Unit, string[]> key1 = unit => sokoFirst
                ? (allSoko ? new[] { string.Empty, null, null } : new[] { unit.SokoCode, unit.SokoMei, null })
                : keyOf(unit, condition.Key1);
            Func<Unit, string[]> key2Of = unit => komoku.Resolve(condition.Key2, unit.Row);
            Func<Unit, string[]> key3 = unit => sokoFirst ? keyOf(unit, condition.Key3) : new[] { unit.SokoCode, unit.SokoMei, null };

            List<BESA400> rows = new List<BESA400>();
            bool key2 = condition.Key2 != KomokuID.Nashi;
            // Groups on the code, with null read as empty, in ordinal order. Each group's names
            // come from its first unit.
            foreach (IGrouping<string, Unit> group1 in units.GroupBy(unit => key1(unit)[0] ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
            {
                string[] k1 = key1(group1.First());
                foreach (IGrouping<string, Unit> group2 in group1.GroupBy(unit => key2Of(unit)[0] ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
                {
                    // Without key 2, k2 stays all null, so every row's key-2 fields are null and
                    // no key-2 heading or total is added.
                    string[] k2 = key2 ? key2Of(group2.First()) : new string[3];
                    if (key2)
                    {
                        // A heading row carries keys only, with no quantities.
                        rows.Add(Keyed(new BESA400(), BESA400.DataKubunType.Key2, k1, k2, new string[2]));
                    }
                    foreach (IGrouping<string, Unit> group3 in group2.GroupBy(unit => key3(unit)[0] ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
                    {
                        // When key 3 is the item, a detail usually holds one unit. With all
                        // warehouses pooled, it sums the same item across the warehouses.
                        BESA400 row = Keyed(Sum(group3.ToList(), months), BESA400.DataKubunType.Meisai, k1, k2, key3(group3.First()));
                        // Descriptive fields come from the group's first unit.
                        BESA300 head = group3.First().Total;
                        row.SyohinMei2 = head.SyohinMei2;
                        row.KikakuKataban = head.KikakuKataban;
                        row.Color = head.Color;
                        row.Size = head.Size;
                        row.LocationNo = head.LocationNo;
                        rows.Add(row);
                    }
                    if (key2)
                    {
                        rows.Add(Keyed(Sum(group2.ToList(), months), BESA400.DataKubunType.Key2Kei, k1, k2, new string[2]));
                    }
                }
                // Every key-1 group ends with its total, whether or not key 2 is used.
                rows.Add(Keyed(Sum(group1.ToList(), months), BESA400.DataKubunType.Key1Kei, k1, new string[3], new string[2]));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>行の種類とキー１～３（コード・名前）を入れます。</summary>
        private static BESA400 Keyed(BESA400 row, BESA400.DataKubunType kubun, string[] k1, string[] k2, string[] k3)
        {
            // k1 and k2 need three entries and k3 needs two; callers pass arrays of those sizes.
            row.DataKubun = kubun;
            row.Key1Code = k1[0];
            row.Key1Mei = k1[1];
            row.Key2Code = k2[0];
            row.Key2Mei1 = k2[1];
            row.Key2Mei2 = k2[2];
            row.Key3Code = k3[0];
            row.Key3Mei = k3[1];
            return row;
        }

        /// <summary>倉庫・商品の件を合計した行を作ります（評価単価は在庫金額÷在庫数、１件なら在庫の評価単価）。</summary>
        private static BESA400 Sum(List<Unit> units, int months)
        {
            // Each unit's amount is rounded to yen before summing, so a total is the sum of its
            // line amounts.
            BESA400 row = new BESA400()
            {
                Nyukasu = units.Sum(unit => unit.Total.Nyukasu),
                Syukasu = units.Sum(unit => unit.Total.Syukasu),
                Zaikosu = units.Sum(unit => unit.Total.Zaikosu),
                ZaikoKingaku = units.Sum(unit => Math.Round(unit.Total.Zaikosu * unit.HyokaTanka, 0, MidpointRounding.AwayFromZero)),
                MaxSuryoKeta = (short)units.Max(unit => unit.Total.SuryoKeta),
                TankaKeta = units.Max(unit => unit.TankaKeta),
            };
            // Carry-over is worked back from the period: stock 50, received 30, shipped 20 gives
            // 50 - 30 + 20 = 40.
            row.KurikoshiZaiko = row.Zaikosu - row.Nyukasu + row.Syukasu;
            row.Genpinsu = row.Zaikosu;
            // A single unit keeps its own price. Several units get amount ÷ quantity at the
            // largest decimal places, or 0 when the quantity is 0.
            row.HyokaTanka = units.Count == 1 ? units[0].HyokaTanka
                : row.Zaikosu == 0m ? 0m : Math.Round(row.ZaikoKingaku / row.Zaikosu, row.TankaKeta, MidpointRounding.AwayFromZero);
            // Months of stock: 120 on hand over a 3-month period with 60 shipped gives 120*3/60 =
            // 6.0. Nothing shipped gives 0.
            row.ZaikoTsukisu = row.Syukasu == 0m ? 0m : Math.Round(row.Zaikosu * months / row.Syukasu, 1, MidpointRounding.AwayFromZero);
            return row;
        }

        /// <summary>出す商品の条件に合う件なら true。</summary>
        private static bool IsOutput(ZaikoSyohinOutputType output, BESA300 total)
        {
            // ZaikoAri and GenpinAri both test the stock quantity, and any other choice keeps
            // every item.
            switch (output)
            {
                case ZaikoSyohinOutputType.ZaikoAri:
                    return total.Zaikosu != 0m;
                case ZaikoSyohinOutputType.GenpinAri:
                    return total.Zaikosu != 0m;
                case ZaikoSyohinOutputType.NyuSyukaAri:
                    return total.Nyukasu != 0m || total.Syukasu != 0m;
                default:
                    return true;
            }
        }
    }
}
