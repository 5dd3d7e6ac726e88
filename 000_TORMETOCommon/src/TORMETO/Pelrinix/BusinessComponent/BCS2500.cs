/*
 * Builds the bulk payout detail report from payout records read through PelrinixHaraidashiGateway.
 * It first checks that the range items and both aggregation keys are ones this report supports.
 * Each record becomes a detail row, and its amount and grouping codes are worked out as it is
 * read. The rows are then grouped by warehouse (or kept as one group) and by item code plus
 * Key2Code, and heading, detail and total rows are appended in output order. Sum builds every
 * total row, and Error marks a refusal on the same result object that is returned.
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
    /// 一括払出明細表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS2500 : ContextBoundObject
    {
        /// <summary>指定範囲に使える項目と、その値を持つ明細の列</summary>
        private static readonly Dictionary<KomokuID, string> s_RangeColumns = new Dictionary<KomokuID, string>()
        {
            { KomokuID.SeihinKomoku, "SeihinCode" },
            { KomokuID.ShizaiKomoku, "ShizaiCode" },
            { KomokuID.SeihinLotKomoku, "SeihinLotNo" },
            { KomokuID.ShizaiLotKomoku, "ShizaiLotNo" },
            { KomokuID.SokoKomoku, "SokoCodeShizai" },
        };

        /// <summary>
        /// 払出日が期間内の払出を、集計項目１（なし・倉庫）ごと、集計項目２の品目（製品・資材、またはそのロット）ごとに、
        /// 品目の見出し・明細・品目の計の順に並べ、集計項目１があればその計を、最後に期間合計を付けます。
        /// 金額は払出数×原単価（円未満四捨五入）、計の入荷数は製品の入荷（伝票）ごとに一度だけ数えます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES2500>> CalculateOutput(BES2500Condition condition)
        {
            // The result starts with no Target; on any refusal below it is returned by Error with
            // only the error set.
            BusinessEntityResult<List<BES2500>> result = new BusinessEntityResult<List<BES2500>>();
            List<KeyValuePair<string, string[]>> ranges;
            // When TryGetColumnRanges returns false the report is refused with BCS25001; otherwise
            // ranges goes unchanged to the gateway query.
            if (!PelrinixHaniFilter.TryGetColumnRanges(condition, s_RangeColumns, out ranges))
            {
                return Error(result, "BCS25001", "一括払出明細表はこの項目で範囲を指定できません。");
            }
            // Key1 may only be None, which puts every row in one group, or warehouse, which is
            // keyed on the material's warehouse code.
            if (condition.Key1 != KomokuID.None && condition.Key1 != KomokuID.SokoKomoku)
            {
                return Error(result, "BCS25002", "一括払出明細表はこの集計項目で集計できません。");
            }
            // bySeihin and byLot together pick one of four Key2 columns: product code, product
            // lot, material code or material lot. The check below rejects any other Key2.
            bool bySeihin = condition.Key2 == KomokuID.SeihinKomoku || condition.Key2 == KomokuID.SeihinLotKomoku;
            bool byLot = condition.Key2 == KomokuID.SeihinLotKomoku || condition.Key2 == KomokuID.ShizaiLotKomoku;
            if (!bySeihin && condition.Key2 != KomokuID.ShizaiKomoku && condition.Key2 != KomokuID.ShizaiLotKomoku)
            {
                return Error(result, "BCS25003", "一括払出明細表の集計項目２は製品・資材の品目かそのロットです。");
            }

            List<BES2500> data = new List<BES2500>();
            // The reader is disposed when reading ends, even if an exception is thrown while
            // reading.
            using (IDataReader reader = new PelrinixHaraidashiGateway().SelectForList((int)condition.CalcDateFrom, (int)condition.CalcDateTo, ranges))
            {
                while (reader.Read())
                {
                    // Column ordinals must match the gateway's select list position for position.
                    BES2500 row = new BES2500()
                    {
                        DataKubun = BES2500.DataKubunType.明細,
                        HeaderIDSeihin = TableGateway.FromDBInt(reader, 0),
                        DenpyoNoSeihin = TableGateway.FromDBInt(reader, 2),
                        Nyukabi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        SeihinCode = TableGateway.FromDBString(reader, 4),
                        SeihinMeiSyohin = TableGateway.FromDBString(reader, 5),
                        SeihinLotNo = TableGateway.FromDBString(reader, 6),
                        SeihinLotLimit = new IntDate(TableGateway.FromDBInt(reader, 7)),
                        SokoCodeSeihin = TableGateway.FromDBString(reader, 8),
                        Nyukasu = reader.GetDecimal(9),
                        SuryoKetaSeihin = TableGateway.FromDBShort(reader, 10),
                        Haraidashibi = new IntDate(TableGateway.FromDBInt(reader, 11)),
                        ShizaiCode = TableGateway.FromDBString(reader, 12),
                        ShizaiMei = TableGateway.FromDBString(reader, 13),
                        ShizaiLotNo = TableGateway.FromDBString(reader, 14),
                        ShizaiLotLimit = new IntDate(TableGateway.FromDBInt(reader, 15)),
                        SokoCodeShizai = TableGateway.FromDBString(reader, 16),
                        Haraidashisu = reader.GetDecimal(17),
                        SuryoKetaShizai = TableGateway.FromDBShort(reader, 18),
                        Irisu = reader.GetDecimal(19),
                        Tani = TableGateway.FromDBString(reader, 20),
                        GenTanka = reader.GetDecimal(21),
                        TankaKeta = TableGateway.FromDBShort(reader, 22),
                    };
                    // The container count uses the material's quantity digits.
                    row.IrisuKeta = row.SuryoKetaShizai;
                    // The amount is rounded on each detail row before any summing, so totals are
                    // sums of rounded amounts: 3 × 12.5 = 37.5 becomes 38, and −37.5 becomes −38.
                    row.Kingaku = Math.Round(row.Haraidashisu * row.GenTanka, 0, MidpointRounding.AwayFromZero);
                    // Without a warehouse key Key1Code is null, and the grouping below turns that
                    // into one empty-string group.
                    row.Key1Code = condition.Key1 == KomokuID.SokoKomoku ? row.SokoCodeShizai : null;
                    // For example, with Key2 set to material lot, Key2Code is ShizaiLotNo and
                    // Key2Mei1 is the material name.
                    row.Key2Code = bySeihin ? (byLot ? row.SeihinLotNo : row.SeihinCode) : (byLot ? row.ShizaiLotNo : row.ShizaiCode);
                    row.Key2Mei1 = bySeihin ? row.SeihinMeiSyohin : row.ShizaiMei;
                    data.Add(row);
                }
            }

            List<BES2500> rows = new List<BES2500>();
            // Ordinal ordering sorts warehouse codes by character code, whatever the culture.
            foreach (IGrouping<string, BES2500> key1 in data.GroupBy(row => row.Key1Code ?? string.Empty).OrderBy(group => group.Key, StringComparer.Ordinal))
            {
                // The group key puts the item code and a tab before Key2Code, so the same lot
                // number under two items stays in two groups. Ordering also runs by item first:
                // "A\tL2" comes before "AB\tL1" because a tab sorts before letters.
                foreach (IGrouping<string, BES2500> key2 in key1.GroupBy(row => (bySeihin ? row.SeihinCode : row.ShizaiCode) + "\t" + row.Key2Code).OrderBy(group => group.Key, StringComparer.Ordinal))
                {
                    BES2500 first = key2.First();
                    // The heading row carries only keys and the name, no quantities. It holds
                    // either the product code or the material code, depending on Key2.
                    rows.Add(new BES2500()
                    {
                        DataKubun = BES2500.DataKubunType.見出し,
                        Key1Code = first.Key1Code,
                        Key2Code = first.Key2Code,
                        Key2Mei1 = first.Key2Mei1,
                        SeihinCode = bySeihin ? first.SeihinCode : null,
                        ShizaiCode = bySeihin ? null : first.ShizaiCode,
                    });
                    // Detail rows keep, within their group, the order the reader returned them in.
                    rows.AddRange(key2);
                    // A group always has at least one row, so first is never null when it supplies
                    // the subtotal's keys.
                    rows.Add(Sum(key2, BES2500.DataKubunType.小計, first));
                }
                // Only a warehouse key can reach here, since Key1 was limited to None or warehouse
                // above.
                if (condition.Key1 != KomokuID.None)
                {
                    rows.Add(Sum(key1, BES2500.DataKubunType.中計, key1.First()));
                }
            }
            // With no payouts the result is an empty list rather than a lone zero total.
            if (data.Count > 0)
            {
                rows.Add(Sum(data, BES2500.DataKubunType.合計, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>払出数・金額と、入荷（伝票）ごとに一度だけ数えた入荷数を合計した行を作ります。</summary>
        private static BES2500 Sum(IEnumerable<BES2500> rows, BES2500.DataKubunType kubun, BES2500 keys)
        {
            // keys may be null only for the grand total, because the Key2 fields are read from it
            // just for a subtotal; Key1Code is then null. The receipt quantity counts each
            // HeaderIDSeihin once, using its first row: two payouts from one receipt with Nyukasu
            // 100 and one from another receipt with 50 give 150, not 250. Digit counts take the
            // largest in the group, or 0 when the group is empty.
            return new BES2500()
            {
                DataKubun = kubun,
                Key1Code = keys != null ? keys.Key1Code : null,
                Key2Code = kubun == BES2500.DataKubunType.小計 ? keys.Key2Code : null,
                Key2Mei1 = kubun == BES2500.DataKubunType.小計 ? keys.Key2Mei1 : null,
                Haraidashisu = rows.Sum(row => row.Haraidashisu),
                SuryoKetaShizai = rows.Select(row => row.SuryoKetaShizai).DefaultIfEmpty(0).Max(),
                Nyukasu = rows.GroupBy(row => row.HeaderIDSeihin).Sum(receipt => receipt.First().Nyukasu),
                SuryoKetaSeihin = rows.Select(row => row.SuryoKetaSeihin).DefaultIfEmpty(0).Max(),
                Kingaku = rows.Sum(row => row.Kingaku),
            };
        }

        /// <summary>
        /// Sets the error status, code and message on the given result and returns it, so a caller
        /// can refuse in one statement.
        /// </summary>
        private static BusinessEntityResult<List<BES2500>> Error(BusinessEntityResult<List<BES2500>> result, string code, string message)
        {
            result.Status = BusinessStatus.Error;
            result.SetErrorInfo(code, message);
            return result;
        }
    }
}
