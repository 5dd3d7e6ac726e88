/*
 * Builds a stocktake list per warehouse. Every stock row is read and valued at quantity × unit
 * price rounded to yen, then filtered by the output ranges. Each warehouse's rows are sorted by
 * the optional key-2 code, then by item or lot number. Each key-2 group is wrapped in a heading
 * row and a total row, and the warehouse ends with its own total. Sum builds both kinds of total.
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
    /// 棚卸表（倉庫ごとの在庫数・評価額の一覧）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSA700 : ContextBoundObject
    {
        /// <summary>
        /// 出力範囲に入る在庫を倉庫ごとに、別（Key2）の組に分けて出力順（商品順か、ロットNo順）に並べ、組の見出しと計、
        /// 倉庫の計を付けて返します。金額は数量×評価単価（円未満四捨五入）です。別・出力範囲の項目は在庫の倉庫・商品とその属性・ロットから求めます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESA700>> CalculateOutput(BESA700Condition condition)
        {
            BusinessEntityResult<List<BESA700>> result = new BusinessEntityResult<List<BESA700>>() { Target = new List<BESA700>() };
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Soko | PelrinixKomokuColumns.Lot);
            // When Refuses returns true for key 2, the empty result is returned.
            if (komoku.Refuses(result, condition, "棚卸表", "BCSA700", condition.Key2))
            {
                return result;
            }
            // One projection serves both the output ranges and the key-2 lookup, so both see the
            // same values.
            Func<BESA700, PelrinixKomokuRow> rowOf = row => new PelrinixKomokuRow()
            {
                SokoCode = row.SokoCode, SyohinCode = row.SyohinCode, SyohinMei = row.SyohinMei, SyohinMei2 = row.SyohinMei2,
                KikakuKataban = row.KikakuKataban, Color = row.Color, Size = row.Size, LotNo = row.LotNo,
            };
            // Null when no key 2 is chosen. The sort and grouping below then use an empty key and
            // skip the heading and total rows.
            Func<BESA700, string[]> key2 = condition.Key2 == KomokuID.None ? (Func<BESA700, string[]>)null : row => komoku.Resolve(condition.Key2, rowOf(row));

            List<BESA700> details = new List<BESA700>();
            using (IDataReader reader = new PelrinixZaikoGateway().SelectWithSokoMei())
            {
                while (reader.Read())
                {
                    BESA700 row = new BESA700()
                    {
                        DataKubun = BESA700.DataKubunType.Syohin,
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
                        Suryo = reader.GetDecimal(10),
                        SuryoKeta = TableGateway.FromDBShort(reader, 11),
                        HyokaTanka = reader.GetDecimal(12),
                        TankaKeta = TableGateway.FromDBShort(reader, 13),
                        SokoMei = TableGateway.FromDBString(reader, 20),
                    };
                    // Each row is rounded to yen here, so the totals are sums of rounded amounts.
                    row.Kingaku = Math.Round(row.Suryo * row.HyokaTanka, 0, MidpointRounding.AwayFromZero);
                    details.Add(row);
                }
            }
            details = komoku.ApplyRanges(condition, details, rowOf);
            // Either lot-number order makes the lot number the main sort after key 2, with the
            // item code breaking ties.
            bool byLot = condition.OrderKomoku == KomokuID.Lot_No || condition.OrderKomoku == KomokuID.Lot_No_Jun;

            List<BESA700> rows = new List<BESA700>();
            foreach (IGrouping<string, BESA700> soko in details.GroupBy(row => row.SokoCode))
            {
                // Grouping after the sort keeps both the key-2 order and the row order inside each
                // group. A null code sorts and groups as empty.
                IEnumerable<IGrouping<string, BESA700>> groups = soko
                    .OrderBy(row => key2 == null ? string.Empty : key2(row)[0] ?? string.Empty, StringComparer.Ordinal)
                    .ThenBy(row => byLot ? row.LotNo : row.SyohinCode, StringComparer.Ordinal)
                    .ThenBy(row => byLot ? row.SyohinCode : row.LotNo, StringComparer.Ordinal)
                    .GroupBy(row => key2 == null ? string.Empty : key2(row)[0] ?? string.Empty);
                foreach (IGrouping<string, BESA700> group in groups)
                {
                    if (key2 != null)
                    {
                        string[] key = key2(group.First());
                        // The heading sets only the first key-2 name.
                        rows.Add(new BESA700() { DataKubun = BESA700.DataKubunType.Key2, SokoCode = soko.Key, SokoMei = group.First().SokoMei, Key2Code = key[0], Key2Mei1 = key[1] });
                    }
                    // Detail rows go out as read, with the Syohin kind.
                    rows.AddRange(group);
                    if (key2 != null)
                    {
                        rows.Add(Sum(group, BESA700.DataKubunType.Key2Total));
                    }
                }
                // The warehouse total sums all of the warehouse's rows, across every key-2 group.
                rows.Add(Sum(soko, BESA700.DataKubunType.TotalCaption));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>数量と金額を合計した行を作ります（倉庫は組の最初の行のもの）。</summary>
        private static BESA700 Sum(IEnumerable<BESA700> rows, BESA700.DataKubunType kubun)
        {
            // Callers pass groups from GroupBy, which always hold a row, so First has one to read.
            BESA700 top = rows.First();
            return new BESA700()
            {
                DataKubun = kubun,
                SokoCode = top.SokoCode,
                SokoMei = top.SokoMei,
                Suryo = rows.Sum(row => row.Suryo),
                SuryoKeta = rows.Max(row => row.SuryoKeta),
                Kingaku = rows.Sum(row => row.Kingaku),
            };
        }
    }
}
