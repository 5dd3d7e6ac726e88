/*
 * Builds the slow-moving stock list in memory. It first refuses unsupported Key2 and sort items,
 * then reads every stock row the gateway returns together with its warehouse name. Each row is
 * judged by the latest shipment date (and optionally the latest receipt date) of its
 * warehouse-and-product or product key, and the output ranges are applied. Rows are then merged
 * per product inside each warehouse group. The result is one flat list in print order, where each
 * row's DataKubun marks it as a product line, a Key2 header or total, or a warehouse total.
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
    /// 不良在庫一覧表（判定日より後に出荷のない在庫の一覧）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSA800 : ContextBoundObject
    {
        /// <summary>
        /// 最終出荷日が判定日以前（出荷のないものも）の在庫を、倉庫別（判定方法が全倉庫なら全倉庫の最終出荷日で）に判定し、指定があれば
        /// 判定日より後に仕入のあるものを除きます。ロットはまとめ、倉庫集計が全倉庫なら倉庫もまとめて、在庫数が指定の数以上の商品を
        /// 順（商品コード）に、別（Key2：商品区分）があればその見出し・計を、倉庫ごとの計を付けて返します。金額は在庫数×評価単価（円未満四捨五入）です。
        /// 別・出力範囲の項目は在庫の倉庫・商品とその属性から求め、在庫が値を持たない項目（顧客区分・廃止区分・仕入先など）は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESA800>> CalculateOutput(BESA800Condition condition)
        {
            BusinessEntityResult<List<BESA800>> result = new BusinessEntityResult<List<BESA800>>() { Target = new List<BESA800>() };
            // Only product and warehouse columns are enabled for resolving. When Refuses returns
            // true, the still-empty result is returned as is.
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Soko);
            if (komoku.Refuses(result, condition, "不良在庫一覧表", "BCSA800", condition.Key2, condition.Jun))
            {
                return result;
            }
            // rowOf gives ranges, sort order and Key2 one shared mapping, so all three read the
            // same fields of a stock row.
            Func<BESA800, PelrinixKomokuRow> rowOf = row => new PelrinixKomokuRow()
            {
                SokoCode = row.SokoCode, SyohinCode = row.SyohinCode, SyohinMei = row.SyohinMei, SyohinMei2 = row.SyohinMei2,
                KikakuKataban = row.KikakuKataban, Color = row.Color, Size = row.Size,
            };
            // With no sort item, product code is used, so the OrderBy below falls back to plain
            // code order.
            KomokuID jun = condition.Jun == KomokuID.None ? KomokuID.ID00020_SyohinCode : condition.Jun;

            List<BESA800> stock = new List<BESA800>();
            // shirebi stays parallel to stock by index because each reader row adds exactly one
            // entry to each list. The receipt date is only needed for judging and is not stored on
            // the row.
            List<IntDate> shirebi = new List<IntDate>();
            using (IDataReader reader = new PelrinixZaikoGateway().SelectWithSokoMei())
            {
                while (reader.Read())
                {
                    BESA800 row = new BESA800()
                    {
                        DataKubun = BESA800.DataKubunType.SyohinKei,
                        SokoCode = TableGateway.FromDBString(reader, 0),
                        SyohinCode = TableGateway.FromDBString(reader, 1),
                        SyohinMei = TableGateway.FromDBString(reader, 4),
                        SyohinMei2 = TableGateway.FromDBString(reader, 5),
                        KikakuKataban = TableGateway.FromDBString(reader, 6),
                        Color = TableGateway.FromDBString(reader, 7),
                        Size = TableGateway.FromDBString(reader, 8),
                        Tani = TableGateway.FromDBString(reader, 9),
                        Suryo = reader.GetDecimal(10),
                        SuryoKeta = TableGateway.FromDBShort(reader, 11),
                        Tanka = reader.GetDecimal(12),
                        TankaKeta = TableGateway.FromDBShort(reader, 13),
                        LocationNo = TableGateway.FromDBString(reader, 14),
                        SaisyuSyukabi = new IntDate(TableGateway.FromDBInt(reader, 18)),
                        SokoMei = TableGateway.FromDBString(reader, 20),
                    };
                    // Each lot row's amount is rounded before any summing. For example, 3 × 33.335
                    // = 100.005 becomes 100, and product totals add these rounded values.
                    row.Kingaku = Math.Round(row.Suryo * row.Tanka, 0, MidpointRounding.AwayFromZero);
                    stock.Add(row);
                    shirebi.Add(new IntDate(TableGateway.FromDBInt(reader, 19)));
                }
            }

            // 判定（倉庫別、または全倉庫の最終日で）
            bool byAllSoko = condition.JudgeType != SokoJudgeType.KakuSoko;
            // The tab keeps warehouse and product apart in the combined key, so "A"+"BC" and
            // "AB"+"C" cannot collide.
            Func<BESA800, string> judgeKey = row => byAllSoko ? row.SyohinCode : row.SokoCode + "\t" + row.SyohinCode;
            // For example, if warehouse 01 last shipped a product at 100 and warehouse 02 at 300,
            // with a judgment value of 200, the all-warehouse key sees 300 and drops both rows.
            // The per-warehouse keys keep only 01's row.
            Dictionary<string, int> lastSyukabi = stock.GroupBy(judgeKey).ToDictionary(g => g.Key, g => g.Max(row => (int)row.SaisyuSyukabi));
            // The index i pairs each row with its own receipt date in shirebi.
            Dictionary<string, int> lastShirebi = stock.Select((row, i) => new { Key = judgeKey(row), Date = (int)shirebi[i] })
                .GroupBy(x => x.Key).ToDictionary(g => g.Key, g => g.Max(x => x.Date));
            int hantei = (int)condition.CalcDateTo;
            // Lookups cannot miss because both dictionaries were built from this same list. A row
            // survives only if the latest date of its whole key is on or before hantei, so one
            // later shipment or receipt in the key removes every row of that key.
            stock = stock.Where(row => lastSyukabi[judgeKey(row)] <= hantei && (!condition.WithoutHasSiire || lastShirebi[judgeKey(row)] <= hantei)).ToList();
            // Ranges are applied after judging, so rows outside the range still count toward the
            // latest dates of their key.
            stock = komoku.ApplyRanges(condition, stock, rowOf);

            bool allSoko = condition.CalcType == SokoCalcType.AllSoko;
            List<BESA800> rows = new List<BESA800>();
            // In all-warehouse mode every row gets the empty key, which makes one group and one
            // warehouse total.
            foreach (IGrouping<string, BESA800> soko in stock.GroupBy(row => allSoko ? string.Empty : row.SokoCode))
            {
                List<BESA800> details = new List<BESA800>();
                // Products are ordered by the resolved sort value, with null treated as empty.
                // Ties fall back to product code, both compared ordinally.
                foreach (IGrouping<string, BESA800> syohin in soko.GroupBy(row => row.SyohinCode)
                    .OrderBy(g => komoku.Resolve(jun, rowOf(g.First()))[0] ?? string.Empty, StringComparer.Ordinal).ThenBy(g => g.Key, StringComparer.Ordinal))
                {
                    // The clone keeps the first lot row's non-summed fields, such as Tanka and
                    // LocationNo. Quantity, amount and last shipment date are then replaced by
                    // merged values.
                    BESA800 detail = syohin.First().Clone();
                    detail.Suryo = syohin.Sum(row => row.Suryo);
                    detail.Kingaku = syohin.Sum(row => row.Kingaku);
                    detail.SaisyuSyukabi = new IntDate(syohin.Max(row => (int)row.SaisyuSyukabi));
                    if (allSoko)
                    {
                        detail.SokoCode = string.Empty;
                        detail.SokoMei = null;
                    }
                    // The threshold is checked on the merged quantity. For example, lots of 2 and
                    // 3 against a ZaikoCount of 5 give 5, so the product is kept.
                    if (detail.Suryo >= condition.ZaikoCount)
                    {
                        details.Add(detail);
                    }
                }
                // Skipping empty groups also guarantees that details[0] exists below.
                if (details.Count == 0)
                {
                    continue;
                }
                if (condition.Key2 == KomokuID.None)
                {
                    rows.AddRange(details);
                }
                else
                {
                    // 別（商品区分）の見出し・明細・計
                    foreach (IGrouping<string, BESA800> group in details.GroupBy(row => komoku.Resolve(condition.Key2, rowOf(row))[0] ?? string.Empty)
                        .OrderBy(g => g.Key, StringComparer.Ordinal))
                    {
                        // The resolved array is read as code, first name and second name at
                        // indexes 0 to 2.
                        string[] key2 = komoku.Resolve(condition.Key2, rowOf(group.First()));
                        // The Key2 header row carries no quantities; it only receives the stamped
                        // codes below.
                        List<BESA800> keyed = new List<BESA800>() { new BESA800() { DataKubun = BESA800.DataKubunType.Key2 } };
                        keyed.AddRange(group);
                        keyed.Add(new BESA800()
                        {
                            DataKubun = BESA800.DataKubunType.Key2Kei,
                            Suryo = group.Sum(row => row.Suryo),
                            SuryoKeta = group.Max(row => row.SuryoKeta),
                            Kingaku = group.Sum(row => row.Kingaku),
                        });
                        // Header, product lines and Key2 total all receive the same warehouse and
                        // Key2 code and names.
                        keyed.ForEach(row =>
                        {
                            row.SokoCode = details[0].SokoCode;
                            row.SokoMei = details[0].SokoMei;
                            row.Key2Code = key2[0];
                            row.Key2Mei1 = key2[1];
                            row.Key2Mei2 = key2[2];
                        });
                        rows.AddRange(keyed);
                    }
                }
                // The warehouse total sums only the product lines in details, so the Key2 totals
                // are not counted twice.
                rows.Add(new BESA800()
                {
                    DataKubun = BESA800.DataKubunType.SokoKei,
                    SokoCode = details[0].SokoCode,
                    SokoMei = details[0].SokoMei,
                    Suryo = details.Sum(row => row.Suryo),
                    SuryoKeta = details.Max(row => row.SuryoKeta),
                    Kingaku = details.Sum(row => row.Kingaku),
                });
            }
            result.Target = rows;
            return result;
        }
    }
}
