/*
 * Builds stock inquiry rows. It loads the product master into a code-keyed lookup, then reads
 * current stock rows and filters them either by warehouse and product (or product class) or by a
 * single product. The surviving rows are grouped by product or warehouse code, plus lot when lots
 * are split. Each group is enriched with four values: order and sales remainders per product,
 * pending provisional shipments from BCSE300, and carried-over stock taken from the Kuriko rows of
 * BCSA300 under the same group key. The allocation from BCS3A00.Hikiate then drives the derived
 * shippable, expected and effective quantities.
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
    /// 在庫表（在庫の照会）の行を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSA100 : ContextBoundObject
    {
        /// <summary>
        /// Column 0 is the lookup key. Columns 1 to 7 are stored in that order at array indexes 0
        /// to 6, with LotKanri converted to a string.
        /// </summary>
        private static readonly string[] s_SyohinColumns = new string[] {
            "SyohinCode", "SyohinKubun1", "SyohinKubun2", "SyohinKubun3", "SyohinKubun4", "SyohinKubun5", "SyuShiresaki", "LotKanri" };

        /// <summary>
        /// The position in this array matches the master array index. For example, SyohinKubun3 has
        /// index 2, and master[2] holds the SyohinKubun3 column.
        /// </summary>
        private static readonly KomokuID[] s_SyohinKubun = new KomokuID[] {
            KomokuID.SyohinKubun1, KomokuID.SyohinKubun2, KomokuID.SyohinKubun3, KomokuID.SyohinKubun4, KomokuID.SyohinKubun5 };

        /// <summary>
        /// 在庫を、倉庫別・商品順なら指定の倉庫（すべて 0 か空なら全倉庫の合計）の商品（商品コード、または商品区分で選んだもの）ごとに、
        /// 商品別・倉庫順なら指定の商品の倉庫ごとに集計します。ロット別に集計するなら、ロットNoごとにも分けます（ロットNoの順に 1 からの番号、管理外は 0）。
        /// 発注残数・受注残数は商品ごと（BCS3A00 と同じ計算）、仮出荷残数は倉庫・商品ごと（仮出荷一覧表 BCSE300 の残数）、
        /// 繰越在庫数は在庫の期間の初めの在庫（在庫受払帳 BCSA300 の繰越）です。受注残には BCS3A00 と同じく現在庫、次に発注残を引き当て、
        /// 出荷可能数は現在庫数－内引当数－受注残数、在庫予定数は発注残数－内引当数、有効在庫数はその和です。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESA100>> CalculateOutput(BESA100Condition condition)
        {
            // A duplicate product code overwrites the earlier entry, so the last row read wins.
            Dictionary<string, string[]> syohin = new Dictionary<string, string[]>();
            using (IDataReader reader = new PelrinixMasterGateway("PelrinixSyohin", s_SyohinColumns, new[] { "SyohinCode" }).Select())
            {
                while (reader.Read())
                {
                    // The resulting array holds product classes 1 to 5 at indexes 0 to 4, the main
                    // supplier at 5 and the lot-control flag at 6.
                    syohin[TableGateway.FromDBString(reader, 0)] = Enumerable.Range(1, 6).Select(i => TableGateway.FromDBString(reader, i)).Concat(new[] { TableGateway.FromDBShort(reader, 7).ToString() }).ToArray();
                }
            }

            // Any Order other than KEI_HyoujiKatei2 means product rows within warehouses.
            // KEI_HyoujiKatei2 means warehouse rows for one product.
            bool bySyohin = condition.Order != KomokuID.KEI_HyoujiKatei2;
            // A code made only of zeros also counts as all warehouses, for example "000" trims to
            // empty. This flag is never set in warehouse-per-product mode.
            bool allSoko = bySyohin && (string.IsNullOrEmpty(condition.SokoCode) || condition.SokoCode.Trim('0').Length == 0);
            // kubun is -1 when the selected class is not one of the five. In that case filtering
            // falls back to the product code.
            int kubun = Array.IndexOf(s_SyohinKubun, condition.SelectedSyohinKubun);
            List<BESA100> stock = new List<BESA100>();
            using (IDataReader reader = new PelrinixZaikoGateway().SelectWithSokoMei())
            {
                while (reader.Read())
                {
                    // Reader columns 0 to 2 hold warehouse, product and lot. Columns 4 onward hold
                    // names, quantities and the warehouse name at 20. A null pack quantity becomes
                    // 0.
                    BESA100 row = new BESA100()
                    {
                        DataKubun = BESA100.DataKubunType.SyohinTitle,
                        SokoCode = TableGateway.FromDBString(reader, 0),
                        SyohinCode = TableGateway.FromDBString(reader, 1),
                        LotNo = TableGateway.FromDBString(reader, 2),
                        SyohinMei = TableGateway.FromDBString(reader, 4),
                        SyohinMei2 = TableGateway.FromDBString(reader, 5),
                        KikakuKataban = TableGateway.FromDBString(reader, 6),
                        Color = TableGateway.FromDBString(reader, 7),
                        Size = TableGateway.FromDBString(reader, 8),
                        Tani = TableGateway.FromDBString(reader, 9),
                        GenZaikosu = reader.GetDecimal(10),
                        GokeiSuryoKeta = TableGateway.FromDBShort(reader, 11),
                        ZaikoTanka = reader.GetDecimal(12),
                        TankaKeta = TableGateway.FromDBShort(reader, 13),
                        LocationNo = TableGateway.FromDBString(reader, 14),
                        Irisu = reader.IsDBNull(15) ? 0m : reader.GetDecimal(15),
                        IrisuKeta = TableGateway.FromDBShort(reader, 16),
                        SokoMei = TableGateway.FromDBString(reader, 20),
                    };
                    // master stays null when the product is missing from the master. Such rows are
                    // dropped by a class filter and get no supplier or lot flag.
                    string[] master;
                    syohin.TryGetValue(row.SyohinCode, out master);
                    if (bySyohin)
                    {
                        // An empty product code or product class in the condition means no
                        // filtering on that item. When a class is selected, the product code is
                        // ignored.
                        if (!allSoko && row.SokoCode != condition.SokoCode) { continue; }
                        if (kubun < 0 && !string.IsNullOrEmpty(condition.SyohinCode) && row.SyohinCode != condition.SyohinCode) { continue; }
                        if (kubun >= 0 && !string.IsNullOrEmpty(condition.SyohinKubun) && (master == null || master[kubun] != condition.SyohinKubun)) { continue; }
                    }
                    else if (row.SyohinCode != condition.SyohinCode)
                    {
                        // In warehouse-per-product mode only rows of the given product survive,
                        // whatever warehouse they are in.
                        continue;
                    }
                    row.SyuShiresaki = master != null ? master[5] : null;
                    // The lot flag is On only when the master's lot-control value is "1".
                    row.LotFlg = master != null && master[6] == "1" ? OnOffType.On : OnOffType.Off;
                    stock.Add(row);
                }
            }

            Dictionary<string, decimal[]> zansu = new Dictionary<string, decimal[]>();
            using (IDataReader reader = new PelrinixBuhinTenkaiGateway().SelectZansu())
            {
                while (reader.Read())
                {
                    // Keyed by product code: index 0 holds the order remainder and index 1 the
                    // sales remainder. These values are not split by warehouse or lot.
                    zansu[TableGateway.FromDBString(reader, 0)] = new[] { Convert.ToDecimal(reader.GetValue(1)), Convert.ToDecimal(reader.GetValue(2)) };
                }
            }
            // Only Hyojun rows from BCSE300 are kept, so any other rows it returns are not summed
            // here.
            List<BESE300> kariSyuka = new BCSE300().CalculateOutput(new BESE300Condition() { SysInfo = condition.SysInfo }).Target
                .Where(row => row.DataKubun == BESE300.DataKubunType.Hyojun).ToList();
            // A tab separates code and lot. For example, product A01 with lot L1 gives "A01\tL1"
            // when lots are split, and "A01\t" otherwise. The stock groups and the carry-over
            // lookup must both use this same function so their keys match.
            Func<string, string, string> groupKey = (code, lotNo) => code + "\t" + (condition.IsLotBetsuSyukei ? lotNo ?? string.Empty : string.Empty);
            // In warehouse-per-product mode Key2 is SokoCode, which makes BCSA300 split its rows
            // per warehouse. Those rows are then keyed by warehouse code. The Kuriko rows hold
            // stock at the start of the period, so only the start date is passed.
            Dictionary<string, decimal> kurikoshi = new BCSA300().CalculateOutput(new BESA300Condition()
            {
                SysInfo = condition.SysInfo,
                SelectMode = bySyohin ? BESA300.SelectModeType.SyohinZaiko : BESA300.SelectModeType.Syohin,
                CalcDateFrom = condition.SysInfo == null ? new IntDate() : condition.SysInfo.ZaiYMDFrom,
                SokoCode = bySyohin && !allSoko ? condition.SokoCode : string.Empty,
                SyohinCode = condition.SyohinCode,
                Key2 = bySyohin ? KomokuID.None : KomokuID.SokoCode,
                IsLotBetsuSyukei = condition.IsLotBetsuSyukei,
            }).Target.Where(row => row.DataKubun == BESA300.DataKubunType.Kuriko)
                .GroupBy(row => groupKey(bySyohin ? row.SyohinCode : row.SokoCode, row.LotNo)).ToDictionary(g => g.Key, g => g.Sum(row => row.Zaikosu));

            // Lots are numbered by ordinal order starting at 1. A row with no lot gets IndexOf -1,
            // which becomes LotId 0.
            List<string> lots = stock.Select(row => row.LotNo).Where(lotNo => !string.IsNullOrEmpty(lotNo)).Distinct().OrderBy(lotNo => lotNo, StringComparer.Ordinal).ToList();
            List<BESA100> rows = stock.GroupBy(row => groupKey(bySyohin ? row.SyohinCode : row.SokoCode, row.LotNo))
                .Select(g =>
                {
                    // Names, units and location come from the first stock row of the group.
                    // Quantities are recomputed over the whole group below.
                    BESA100 item = g.First().Clone();
                    item.GenZaikosu = g.Sum(row => row.GenZaikosu);
                    item.GokeiSuryoKeta = g.Max(row => row.GokeiSuryoKeta);
                    item.MaxSuryoKeta = item.GokeiSuryoKeta;
                    item.LotId = condition.IsLotBetsuSyukei ? lots.IndexOf(item.LotNo) + 1 : 0;
                    // LotId has to be computed before LotNo is cleared. Otherwise every row would
                    // get 0.
                    if (!condition.IsLotBetsuSyukei) { item.LotNo = string.Empty; }
                    // When a group spans all warehouses, the warehouse code is the condition's
                    // code and the name is cleared.
                    if (allSoko)
                    {
                        item.SokoCode = condition.SokoCode;
                        item.SokoMei = null;
                    }
                    decimal[] zan;
                    // Remainders are per product. Each warehouse or lot row of the same product
                    // therefore shows the same order and sales remainders.
                    if (zansu.TryGetValue(item.SyohinCode, out zan))
                    {
                        item.HachuZansu = zan[0];
                        item.JuchuZansu = zan[1];
                    }
                    // Provisional shipments are matched on product and, unless all warehouses are
                    // summed, on warehouse. They are not split by lot.
                    item.KariSyukaZansu = kariSyuka.Where(row => row.Key3Code == item.SyohinCode && (allSoko || row.SokoCode == item.SokoCode)).Sum(row => row.Zansu);
                    decimal kuri;
                    // A group with no carry-over row gets 0.
                    item.KurikoshiZaikosu = kurikoshi.TryGetValue(g.Key, out kuri) ? kuri : 0m;
                    decimal[] hikiate = BCS3A00.Hikiate(item.GenZaikosu, item.HachuZansu, item.JuchuZansu);
                    item.GenZaikoUchiHikiatesu = hikiate[0];
                    item.HachuZanUchiHikiatesu = hikiate[1];
                    // These fields follow the formulas in the summary, using Hikiate's element 0
                    // as the in-stock allocation and element 1 as the on-order allocation.
                    item.SyukaKanousu = item.GenZaikosu - item.GenZaikoUchiHikiatesu - item.JuchuZansu;
                    item.SyukaYoteisu = item.HachuZansu - item.HachuZanUchiHikiatesu;
                    item.YukoZaikosu = item.SyukaKanousu + item.SyukaYoteisu;
                    // Example: current stock 10 + order remainder 5 − sales remainder 12 −
                    // provisional shipments 1 = 2.
                    item.Gokei = item.GenZaikosu + item.HachuZansu - item.JuchuZansu - item.KariSyukaZansu;
                    return item;
                })
                .OrderBy(item => bySyohin ? item.SyohinCode : item.SokoCode, StringComparer.Ordinal).ThenBy(item => item.LotId).ToList();
            // Status is left at its default.
            return new BusinessEntityResult<List<BESA100>>() { Target = rows };
        }
    }
}
