/*
 * Produces the provisional-shipment ledger in one method. It checks Key1, Key2 and the range items
 * against the two static tables, reads the records of the subclass's DataType using the end date,
 * filters them by range, and nests warehouse, Key2 value and control number groups. Within each
 * control number, rows dated before the start date become a carry-over balance, and later rows get
 * a running balance starting from it. The static tables drive validation, range filtering and
 * grouping, so an item added to one becomes both accepted and used.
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
    /// 仮出荷受払帳（管理Noごとの出荷数・戻り数と残数）を作るビジネスコンポーネントです。預り品受払帳（BCSD200）も同じ計算です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSE200 : ContextBoundObject
    {
        /// <summary>出力範囲の項目と、その値を持つ受払の項目</summary>
        private static readonly Dictionary<KomokuID, Func<BESE200, object>> s_HaniItems = new Dictionary<KomokuID, Func<BESE200, object>>()
        {
            { KomokuID.Key1MeigiCode, row => row.SyukasakiCode },
            { KomokuID.Key1TorihikisakiName, row => row.SyukasakiCode },
            { KomokuID.Key2ShohinName, row => row.SyohinCode },
            { KomokuID.SokoCode, row => row.SokoCode },
            { KomokuID.Key2ShohinLot, row => row.LotNo },
        };

        /// <summary>別（キー２）ごとの、組のコードと名称</summary>
        private static readonly Dictionary<KomokuID, Func<BESE200, string[]>> s_Key2Items = new Dictionary<KomokuID, Func<BESE200, string[]>>()
        {
            { KomokuID.Key2ShohinName, row => new[] { row.SyohinCode, row.SyohinMei } },
            { KomokuID.Shohin, row => new[] { row.SyohinCode, row.SyohinMei } },
            { KomokuID.Key2ShohinLot, row => new[] { row.LotNo, row.SyohinMei } },
            { KomokuID.Key2MeigiCode, row => new[] { row.SyukasakiCode, row.SyukasakiMei1 } },
        };

        /// <summary>受払の種類（仮出荷）</summary>
        protected virtual AzuDataType DataType
        {
            // Subclasses override this to choose which records SelectByType returns; the rest of
            // the calculation is shared.
            get { return AzuDataType.SE200; }
        }

        /// <summary>
        /// 出力範囲に入る受払を倉庫、別（キー２：商品、商品別ロット、名義。預り品受払帳は商品）、管理Noごとにまとめ、別の見出し（■）、管理Noの見出し
        /// （期間の前の繰越残数）、期間内の明細（残数は繰越残数からの累計）、管理Noの計、別の計、倉庫の計の順に返します。
        /// 明細も繰越残数もない管理Noは出しません。毎（キー１）が倉庫なら、倉庫の計の前にその毎の計を付けます。受払が値を持たない毎
        /// （区分・取引区分・項目名）と出力範囲の項目（区分など）は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESE200>> CalculateOutput(BESE200Condition condition)
        {
            BusinessEntityResult<List<BESE200>> result = new BusinessEntityResult<List<BESE200>>() { Target = new List<BESE200>() };
            Func<BESE200, string[]> key2;
            bool sokoGoto = condition.Key1 == KomokuID.SokoCode;
            // Key1 may only be none, nothing or warehouse, and Key2 must be in s_Key2Items. The
            // key2 selector is assigned only when this check passes.
            if ((condition.Key1 != KomokuID.None && condition.Key1 != KomokuID.KomokuIDNothing && !sokoGoto) || !s_Key2Items.TryGetValue(condition.Key2, out key2))
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCSE2001", "受払帳はこの分類項目で集計できません。毎を「なし」か倉庫、別を商品・商品別ロット・名義にしてください。");
                return result;
            }
            // Every range slot in use must name an item that s_HaniItems can read from a row.
            if (new[] { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 }
                .Any(id => id != KomokuID.None && id != KomokuID.KomokuIDNothing && !s_HaniItems.ContainsKey(id)))
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCSE2002", "受払帳はこの項目で範囲を指定できません。");
                return result;
            }

            List<BESE200> data = new List<BESE200>();
            // An empty end date is passed to the gateway as 0.
            int to = condition.CalcDateTo.IsEmpty() ? 0 : (int)condition.CalcDateTo;
            using (IDataReader reader = new PelrinixAzukariGateway().SelectByType(this.DataType, to))
            {
                while (reader.Read())
                {
                    data.Add(new BESE200()
                    {
                        DataKubun = BESE200.DataKubunType.Detail,
                        HeaderId = TableGateway.FromDBInt(reader, 0),
                        KanriNo = TableGateway.FromDBString(reader, 3),
                        Hizuke = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        SokoCode = TableGateway.FromDBString(reader, 5),
                        SyukasakiCode = TableGateway.FromDBString(reader, 6),
                        SyukasakiMei1 = TableGateway.FromDBString(reader, 7),
                        SyukasakiMei2 = TableGateway.FromDBString(reader, 8),
                        SyohinCode = TableGateway.FromDBString(reader, 9),
                        SyohinMei = TableGateway.FromDBString(reader, 10),
                        LotNo = TableGateway.FromDBString(reader, 11),
                        LotLimit = new IntDate(TableGateway.FromDBInt(reader, 12)),
                        Syukasu = reader.GetDecimal(13),
                        Modorisu = reader.GetDecimal(14),
                        SuryoKeta = TableGateway.FromDBShort(reader, 15),
                        Biko = TableGateway.FromDBString(reader, 16),
                        SokoMei = TableGateway.FromDBString(reader, 17),
                    });
                }
            }
            data = PelrinixHaniFilter.Apply(condition, data, s_HaniItems);

            List<BESE200> rows = new List<BESE200>();
            // With stock management on, a GokeiLine total is written per warehouse even when Key1
            // is not the warehouse.
            bool sokoKanri = condition.SysInfo != null && condition.SysInfo.ZaikoKanri == RevOnOffType.On;
            // Warehouses are not sorted; GroupBy keeps the order in which they first appear in the
            // reader.
            foreach (IGrouping<string, BESE200> soko in data.GroupBy(row => row.SokoCode))
            {
                List<BESE200> sokoRows = new List<BESE200>();
                foreach (IGrouping<string, BESE200> group in soko.GroupBy(row => key2(row)[0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    string[] key = key2(group.First());
                    List<BESE200> groupRows = new List<BESE200>();
                    foreach (IGrouping<string, BESE200> kanri in group.GroupBy(row => row.KanriNo).OrderBy(g => g.Key, StringComparer.Ordinal))
                    {
                        BESE200 top = kanri.First();
                        // The carry-over nets shipments minus returns before the start date. For
                        // example, shipping 10 and returning 3 gives 7. With no start date it is
                        // 0.
                        decimal kurikoshi = kanri.Where(row => !condition.CalcDateFrom.IsEmpty() && row.Hizuke < condition.CalcDateFrom).Sum(row => row.Syukasu - row.Modorisu);
                        // Rows on or after the start date, or all rows when it is empty, become
                        // the details; these are the complement of the carry-over rows.
                        List<BESE200> details = kanri.Where(row => condition.CalcDateFrom.IsEmpty() || !(row.Hizuke < condition.CalcDateFrom)).ToList();
                        // A control number with no details and a zero carry-over produces no rows
                        // at all.
                        if (details.Count == 0 && kurikoshi == 0m)
                        {
                            continue;
                        }
                        // The header is a copy of the first record with the date, quantities and
                        // note cleared, so it shows only the carry-over.
                        BESE200 header = top.Clone();
                        header.DataKubun = BESE200.DataKubunType.HeaderLine;
                        header.Hizuke = IntDate.Empty;
                        header.Syukasu = header.Modorisu = 0m;
                        header.Biko = null;
                        header.KurikoshiZansu = header.Zansu = kurikoshi;
                        groupRows.Add(header);
                        decimal zansu = kurikoshi;
                        foreach (BESE200 detail in details)
                        {
                            // The running balance continues from the carry-over. For example, 7,
                            // then shipping 5 gives 12, then returning 2 gives 10. The detail
                            // records themselves receive Zansu.
                            zansu += detail.Syukasu - detail.Modorisu;
                            detail.Zansu = zansu;
                            groupRows.Add(detail);
                        }
                        // The control number total sums only in-period quantities but carries the
                        // final running balance.
                        groupRows.Add(Sum(details, BESE200.DataKubunType.KanriNoKeiLine, top, zansu));
                    }
                    if (groupRows.Count == 0)
                    {
                        continue;
                    }
                    // Header, details and totals of every control number get the Key2 code and
                    // first name.
                    groupRows.ForEach(row => { row.Key2Code = key[0]; row.Key2Mei1 = key[1]; });
                    // The title row is summed over nothing, so its quantities and balance are 0.
                    BESE200 title = Sum(new BESE200[0], BESE200.DataKubunType.Meisai, group.First(), 0m);
                    title.Key2Code = key[0];
                    title.Key2Mei1 = key[1];
                    sokoRows.Add(title);
                    sokoRows.AddRange(groupRows);
                    // Only Detail rows are summed, so headers and control-number totals are not
                    // counted twice. The balance is the sum of each control number's final
                    // balance.
                    BESE200 key2Total = Sum(groupRows.Where(row => row.DataKubun == BESE200.DataKubunType.Detail), BESE200.DataKubunType.Key2KeiLine, group.First(),
                        groupRows.Where(row => row.DataKubun == BESE200.DataKubunType.KanriNoKeiLine).Sum(row => row.Zansu));
                    key2Total.Key2Code = key[0];
                    key2Total.Key2Mei1 = key[1];
                    sokoRows.Add(key2Total);
                }
                if (sokoRows.Count == 0)
                {
                    continue;
                }
                // Key1 is stamped on the rows only when Key1 is the warehouse.
                if (sokoGoto)
                {
                    sokoRows.ForEach(row => { row.Key1Code = soko.Key; row.Key1Mei1 = soko.First().SokoMei; });
                }
                rows.AddRange(sokoRows);
                IEnumerable<BESE200> sokoDetails = sokoRows.Where(row => row.DataKubun == BESE200.DataKubunType.Detail);
                decimal sokoZansu = sokoRows.Where(row => row.DataKubun == BESE200.DataKubunType.KanriNoKeiLine).Sum(row => row.Zansu);
                // GokeiLine2 follows unconditionally, so a warehouse can end with two totals
                // holding the same figures.
                if (sokoKanri || sokoGoto)
                {
                    BESE200 key1Total = Sum(sokoDetails, BESE200.DataKubunType.GokeiLine, soko.First(), sokoZansu);
                    key1Total.Key1Code = sokoGoto ? soko.Key : null;
                    key1Total.Key1Mei1 = sokoGoto ? soko.First().SokoMei : null;
                    rows.Add(key1Total);
                }
                rows.Add(Sum(sokoDetails, BESE200.DataKubunType.GokeiLine2, soko.First(), sokoZansu));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>出荷数・戻り数を合計し、残数を入れた計の行を作ります（倉庫・商品は元の行のもの）。</summary>
        private static BESE200 Sum(IEnumerable<BESE200> details, BESE200.DataKubunType kubun, BESE200 top, decimal zansu)
        {
            // Product and warehouse come from top. The control number is kept only on
            // control-number totals and is null on wider totals.
            return new BESE200()
            {
                DataKubun = kubun,
                SokoCode = top.SokoCode,
                SokoMei = top.SokoMei,
                SyohinCode = top.SyohinCode,
                SyohinMei = top.SyohinMei,
                KanriNo = kubun == BESE200.DataKubunType.KanriNoKeiLine ? top.KanriNo : null,
                Syukasu = details.Sum(row => row.Syukasu),
                Modorisu = details.Sum(row => row.Modorisu),
                Zansu = zansu,
                SuryoKeta = top.SuryoKeta,
            };
        }
    }
}
