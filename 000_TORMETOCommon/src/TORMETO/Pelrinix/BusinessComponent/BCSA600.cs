/*
 * Builds a stocktake survey list per warehouse. Every stock row is read, and in lot mode expired
 * or use-prohibited lots are dropped. The output ranges are applied to warehouse, item, lot and
 * lot-expiry values. Each warehouse's rows are sorted by location or item, then grouped per item.
 * This gives either one summed detail row per item or an item heading followed by its lots. Zero
 * quantities are left out unless all items are asked for.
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
    /// 棚卸調査表（倉庫ごとの商品の帳簿数と、実数を書き込む欄の一覧）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSA600 : ContextBoundObject
    {
        /// <summary>
        /// 出力範囲に入る在庫を倉庫ごとに出力順（ロケーションNo順か商品順）に並べて返します。ロット単位でなければ商品ごとに
        /// ロットの帳簿数を合わせた明細、ロット単位なら商品の見出しとロットごとの明細です（有効期限が指定の日より前のロット、
        /// 指定があれば使用禁止のロットは除きます）。帳簿数０の明細は、指定がなければ出しません。出力範囲は在庫の倉庫・商品とその属性・ロットで絞り、
        /// 在庫が値を持たない項目（商品グループ・ブランド・部門・担当者・得意先・仕入先など）は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESA600>> CalculateOutput(BESA600Condition condition)
        {
            BusinessEntityResult<List<BESA600>> result = new BusinessEntityResult<List<BESA600>>() { Target = new List<BESA600>() };
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Soko
                | PelrinixKomokuColumns.Lot | PelrinixKomokuColumns.LotLimit);
            // When Refuses returns true for key 1, the empty result is returned.
            if (komoku.Refuses(result, condition, "棚卸調査表", "BCSA600", condition.Key1))
            {
                return result;
            }
            // Lot mode decides both the lot filter below and the shape of the output rows.
            bool byLot = condition.IsLotTaniOutput;
            List<BESA600> stock = new List<BESA600>();
            using (IDataReader reader = new PelrinixZaikoGateway().SelectWithSokoMei())
            {
                while (reader.Read())
                {
                    BESA600 row = new BESA600()
                    {
                        DataKubun = BESA600.DataKubunType.Detail,
                        SokoCode = TableGateway.FromDBString(reader, 0),
                        SyohinCode = TableGateway.FromDBString(reader, 1),
                        LotNo = TableGateway.FromDBString(reader, 2),
                        LotYukoKigen = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        SyohinMei = TableGateway.FromDBString(reader, 4),
                        SyohinMei2 = TableGateway.FromDBString(reader, 5),
                        KikakuKataban = TableGateway.FromDBString(reader, 6),
                        Color = TableGateway.FromDBString(reader, 7),
                        Size = TableGateway.FromDBString(reader, 8),
                        Tani = TableGateway.FromDBString(reader, 9),
                        Chobosu = reader.GetDecimal(10),
                        SuryoKeta = TableGateway.FromDBShort(reader, 11),
                        LocationNo = TableGateway.FromDBString(reader, 14),
                        Irisu = reader.IsDBNull(15) ? 0m : reader.GetDecimal(15),
                        IrisuKeta = TableGateway.FromDBShort(reader, 16),
                        SokoMei = TableGateway.FromDBString(reader, 20),
                    };
                    // Only in lot mode and only for rows with a lot number. A lot is dropped when
                    // both the cutoff and its expiry are set and it expires earlier, or when
                    // prohibited lots are excluded and column 17 is not 0.
                    if (byLot && !string.IsNullOrEmpty(row.LotNo)
                        && ((!condition.LotYukoKigenFrom.IsEmpty() && !row.LotYukoKigen.IsEmpty() && row.LotYukoKigen < condition.LotYukoKigenFrom)
                            || (condition.IsNotOutputProhibitionLot && TableGateway.FromDBShort(reader, 17) != 0)))
                    {
                        continue;
                    }
                    stock.Add(row);
                }
            }
            // An empty expiry is passed to the ranges as 0.
            stock = komoku.ApplyRanges(condition, stock, row => new PelrinixKomokuRow()
            {
                SokoCode = row.SokoCode, SyohinCode = row.SyohinCode, SyohinMei = row.SyohinMei, SyohinMei2 = row.SyohinMei2, KikakuKataban = row.KikakuKataban,
                Color = row.Color, Size = row.Size, LotNo = row.LotNo, LotLimit = row.LotYukoKigen.IsEmpty() ? 0 : (int)row.LotYukoKigen,
            });

            List<BESA600> rows = new List<BESA600>();
            // GroupBy keeps warehouses in the order they first appear in the read.
            foreach (IGrouping<string, BESA600> soko in stock.GroupBy(row => row.SokoCode))
            {
                // With no location order, the first key is empty for all rows and the item code
                // leads. Grouping after the sort keeps that order, and each item sits where its
                // first sorted row falls.
                IEnumerable<IGrouping<string, BESA600>> syohins = soko
                    .OrderBy(row => condition.OrderKomoku == KomokuID.LocationNo ? row.LocationNo ?? string.Empty : string.Empty, StringComparer.Ordinal)
                    .ThenBy(row => row.SyohinCode, StringComparer.Ordinal)
                    .ThenBy(row => row.LotNo, StringComparer.Ordinal)
                    .GroupBy(row => row.SyohinCode);
                foreach (IGrouping<string, BESA600> syohin in syohins)
                {
                    // The clone of the first lot becomes the item row, with its lot fields cleared
                    // and the book quantity summed.
                    BESA600 total = (BESA600)syohin.First().Clone();
                    total.LotNo = null;
                    total.LotYukoKigen = IntDate.Empty;
                    total.Chobosu = syohin.Sum(row => row.Chobosu);
                    if (!byLot)
                    {
                        // Positive and negative lots can sum to 0, and such an item is also left
                        // out unless all items are asked for.
                        if (total.Chobosu != 0m || condition.IsOutputAllSyohin)
                        {
                            rows.Add(total);
                        }
                        // Outside lot mode the item row keeps the Detail kind and is the only row
                        // for that item.
                        continue;
                    }
                    // Lots are filtered one by one. Any lot left out has 0, so the heading's sum
                    // still equals the lots shown.
                    List<BESA600> lots = syohin.Where(row => row.Chobosu != 0m || condition.IsOutputAllSyohin).ToList();
                    if (lots.Count > 0)
                    {
                        // The heading is added only when at least one lot remains, and its kind
                        // becomes Syohin.
                        total.DataKubun = BESA600.DataKubunType.Syohin;
                        rows.Add(total);
                        rows.AddRange(lots);
                    }
                }
            }
            result.Target = rows;
            return result;
        }
    }
}
