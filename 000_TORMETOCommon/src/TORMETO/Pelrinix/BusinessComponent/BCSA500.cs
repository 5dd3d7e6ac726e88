/*
 * Ranks items by stock amount. Every stock row is valued at quantity × unit price rounded to yen
 * and filtered by the output ranges. Rows are then split per warehouse or pooled, and lots are
 * merged into one row per item. Each group is sorted by amount and given a rank, a running total
 * and percentages. Ranks past the limit collapse into one row, and a total row closes the group.
 * Ritsu computes every percentage.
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
    /// 在庫順位表（在庫金額の多い順の商品と構成比）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSA500 : ContextBoundObject
    {
        /// <summary>
        /// 出力範囲に入る在庫を商品ごとに（倉庫ごとに集計するなら倉庫・商品ごとに。ロットはまとめます）在庫数・在庫金額（在庫数×評価単価、
        /// 円未満四捨五入）を集計し、在庫金額の多い順（同じなら商品コード順）に順位、累計金額、構成比（小数１桁）を付けて返します。
        /// 指定の順位より後の商品は順位外の１行にまとめ、倉庫（全体）の計を最後に付けます。毎・別（拠点・得意先・地区・担当者）と、
        /// 在庫の商品・倉庫のほかの出力範囲は、在庫がその値を持たないので断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESA500>> CalculateOutput(BESA500Condition condition)
        {
            BusinessEntityResult<List<BESA500>> result = new BusinessEntityResult<List<BESA500>>() { Target = new List<BESA500>() };
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Soko);
            // When Refuses returns true for key 1 or key 2, the empty result is returned.
            if (komoku.Refuses(result, condition, "在庫順位表", "BCSA500", condition.Key1, condition.Key2))
            {
                return result;
            }
            // Per-warehouse ranking needs both the request and either no SysInfo or ZaikoKanri
            // off. Otherwise all warehouses are pooled.
            bool sokoGoto = condition.IsSokoGoto && (condition.SysInfo == null || condition.SysInfo.ZaikoKanri == RevOnOffType.Off);

            List<BESA500> stock = new List<BESA500>();
            using (IDataReader reader = new PelrinixZaikoGateway().SelectWithSokoMei())
            {
                while (reader.Read())
                {
                    BESA500 row = new BESA500()
                    {
                        DataKubun = BESA500.DataKubunType.DetailOfSokoAndKey1Code,
                        SokoCode = TableGateway.FromDBString(reader, 0),
                        SyohinCode = TableGateway.FromDBString(reader, 1),
                        SyohinMei = TableGateway.FromDBString(reader, 4),
                        SyohinMei2 = TableGateway.FromDBString(reader, 5),
                        KikakuKataban = TableGateway.FromDBString(reader, 6),
                        Color = TableGateway.FromDBString(reader, 7),
                        Size = TableGateway.FromDBString(reader, 8),
                        Zaikosu = reader.GetDecimal(10),
                        SuryoKeta = TableGateway.FromDBShort(reader, 11),
                        HyokaTanka = reader.GetDecimal(12),
                        TankaKeta = TableGateway.FromDBShort(reader, 13),
                        LocationNo = TableGateway.FromDBString(reader, 14),
                        SokoMei = TableGateway.FromDBString(reader, 20),
                    };
                    // Rounding each lot before summing makes an item's amount the sum of rounded
                    // lot amounts.
                    row.ZaikoKingaku = Math.Round(row.Zaikosu * row.HyokaTanka, 0, MidpointRounding.AwayFromZero);
                    stock.Add(row);
                }
            }
            stock = komoku.ApplyRanges(condition, stock, row => new PelrinixKomokuRow() { SyohinCode = row.SyohinCode, SokoCode = row.SokoCode });

            List<BESA500> rows = new List<BESA500>();
            // When pooled, the key is empty for every row, so there is one group.
            foreach (IGrouping<string, BESA500> soko in stock.GroupBy(row => sokoGoto ? row.SokoCode : string.Empty))
            {
                List<BESA500> items = soko.GroupBy(row => row.SyohinCode).Select(g =>
                {
                    // The clone keeps the first lot's names, price and location; only the quantity
                    // and amount are summed.
                    BESA500 item = (BESA500)g.First().Clone();
                    item.Zaikosu = g.Sum(row => row.Zaikosu);
                    item.ZaikoKingaku = g.Sum(row => row.ZaikoKingaku);
                    if (!sokoGoto)
                    {
                        // Pooled rows carry no warehouse, so one item across warehouses is a
                        // single row.
                        item.SokoCode = string.Empty;
                        item.SokoMei = null;
                    }
                    return item;
                }).OrderByDescending(item => item.ZaikoKingaku).ThenBy(item => item.SyohinCode, StringComparer.Ordinal).ToList();
                decimal total = items.Sum(item => item.ZaikoKingaku);
                decimal ruikei = 0m;
                for (int i = 0; i < items.Count; i++)
                {
                    items[i].Juni = i + 1;
                    ruikei += items[i].ZaikoKingaku;
                    items[i].RuikeiKingaku = ruikei;
                    // Percentages are taken against the group total, including items cut off
                    // below. Each is rounded on its own, so the shown values need not add up to
                    // 100.0.
                    items[i].KoseiRitsuZaikoKingaku = Ritsu(items[i].ZaikoKingaku, total);
                    items[i].KoseiRitsuRuikeiKingaku = Ritsu(ruikei, total);
                }
                // A limit of 0 or less keeps every item. Ten items with a limit of 3 give 3 ranked
                // rows and 7 folded into the rest.
                List<BESA500> ranked = condition.JuniMax > 0 ? items.Take(condition.JuniMax).ToList() : items;
                rows.AddRange(ranked);
                List<BESA500> others = items.Skip(ranked.Count).ToList();
                if (others.Count > 0)
                {
                    decimal kingaku = others.Sum(item => item.ZaikoKingaku);
                    // The rest row has no rank or item; its running total is the full total, so
                    // its running share is 100.0 whenever the total is not 0.
                    rows.Add(new BESA500()
                    {
                        DataKubun = BESA500.DataKubunType.ItemCD,
                        SokoCode = others[0].SokoCode,
                        SokoMei = others[0].SokoMei,
                        Zaikosu = others.Sum(item => item.Zaikosu),
                        SuryoKeta = others.Max(item => item.SuryoKeta),
                        ZaikoKingaku = kingaku,
                        RuikeiKingaku = total,
                        KoseiRitsuZaikoKingaku = Ritsu(kingaku, total),
                        KoseiRitsuRuikeiKingaku = Ritsu(total, total),
                    });
                }
                if (items.Count > 0)
                {
                    // A total row closes each warehouse group, or the single pooled group.
                    rows.Add(new BESA500()
                    {
                        DataKubun = BESA500.DataKubunType.KosetuRisritsuShokei,
                        SokoCode = items[0].SokoCode,
                        SokoMei = items[0].SokoMei,
                        Zaikosu = items.Sum(item => item.Zaikosu),
                        SuryoKeta = items.Max(item => item.SuryoKeta),
                        ZaikoKingaku = total,
                        RuikeiKingaku = total,
                        KoseiRitsuZaikoKingaku = Ritsu(total, total),
                        KoseiRitsuRuikeiKingaku = Ritsu(total, total),
                    });
                }
            }
            result.Target = rows;
            return result;
        }

        /// <summary>金額の、計に対する百分率（小数１桁、計が 0 なら 0）</summary>
        private static decimal Ritsu(decimal kingaku, decimal total)
        {
            // Examples: 250 of 1000 gives 25.0, and 1 of 3 gives 33.3. A zero total gives 0
            // instead of dividing by zero.
            return total == 0m ? 0m : Math.Round(kingaku * 100m / total, 1, MidpointRounding.AwayFromZero);
        }
    }
}
