/*
 * Computes the arrangement detail list. Key 1 and range items that arrangements cannot supply are
 * refused through the resolver first. Otherwise arrangement rows within the date, number and
 * due-date ranges are read, with order amount and remaining quantity derived per row. The rows are
 * then filtered by product or material code ranges and laid out per Key2 as a heading row, the
 * detail rows and a total row, followed by one period total. Sum builds both kinds of total row.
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
    /// 手配明細表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS3B00 : ContextBoundObject
    {
        /// <summary>
        /// 範囲内の手配を集計項目２（製品別・資材別）ごとに、見出し・明細・計の順に並べ、最後に期間合計を付けます。
        /// 発注金額は発注数×発注単価、発注残数は発注数－入荷数です。出力範囲は製品・資材のコードで絞ります。手配が持たない項目
        /// （得意先・届け先・部門…）での集計項目１・範囲は断ります（手配は品目と倉庫のほかを持ちません）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES3B00>> CalculateOutput(BES3B00Condition condition)
        {
            BusinessEntityResult<List<BES3B00>> result = new BusinessEntityResult<List<BES3B00>>();
            // hinmoku marks product and material as the items this report resolves itself. It is
            // passed both to Refuses and to ApplyCodes, so the two agree on which items are
            // handled here.
            Func<KomokuID, bool> hinmoku = id => id == KomokuID.SeihinKey || id == KomokuID.ShizaiKey;
            // On refusal the result is returned as Refuses left it; Target is not assigned in this
            // method.
            if (new PelrinixKomokuResolver(PelrinixKomokuColumns.None).Refuses(result, condition, "手配明細表", "BCS3B00", hinmoku, condition.Key1))
            {
                return result;
            }
            // Any Key2 other than ShizaiKey, None included, groups by product. The same flag is
            // also passed to the gateway.
            bool bySeihin = condition.Key2 != KomokuID.ShizaiKey;

            List<BES3B00> data = new List<BES3B00>();
            using (IDataReader reader = new PelrinixTehaiGateway().SelectForList(
                (int)condition.CalcDateFrom, (int)condition.CalcDateTo, condition.CalcNoFrom, condition.CalcNoTo,
                (int)condition.NokiFrom, (int)condition.NokiTo, bySeihin))
            {
                while (reader.Read())
                {
                    BES3B00 row = new BES3B00()
                    {
                        DataKubun = BES3B00.DataKubunType.KeikakuData,
                        HeaderId = TableGateway.FromDBInt(reader, 0),
                        TehaiNo = TableGateway.FromDBInt(reader, 1),
                        Edaban = TableGateway.FromDBShort(reader, 2),
                        Tehaibi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        SeihinCode = TableGateway.FromDBString(reader, 4),
                        SeihinMei = TableGateway.FromDBString(reader, 5),
                        TaniSeihin = TableGateway.FromDBString(reader, 6),
                        SokoCodeSeihin = TableGateway.FromDBString(reader, 7),
                        NokiSeihin = new IntDate(TableGateway.FromDBInt(reader, 8)),
                        Seisakusu = reader.GetDecimal(9),
                        SuryoKetaSeihin = TableGateway.FromDBShort(reader, 10),
                        ShizaiCode = TableGateway.FromDBString(reader, 11),
                        ShizaiMei = TableGateway.FromDBString(reader, 12),
                        TaniShizai = TableGateway.FromDBString(reader, 13),
                        SokoCodeShizai = TableGateway.FromDBString(reader, 14),
                        NokiShizai = new IntDate(TableGateway.FromDBInt(reader, 15)),
                        SuryoKetaShizai = TableGateway.FromDBShort(reader, 16),
                        TankaKeta = TableGateway.FromDBShort(reader, 17),
                        Hitsuyosu = reader.GetDecimal(18),
                        Hikiatesu = reader.GetDecimal(19),
                        ChumonNo = TableGateway.FromDBInt(reader, 20),
                        Hachusu = reader.GetDecimal(21),
                        HachuTanka = reader.GetDecimal(22),
                        Nyukasu = reader.GetDecimal(23),
                    };
                    // Rounds to whole units with midpoint away from zero: 3 × 123.5 = 370.5
                    // becomes 371, and −370.5 becomes −371.
                    row.HachuKingaku = Math.Round(row.Hachusu * row.HachuTanka, 0, MidpointRounding.AwayFromZero);
                    // Example: ordered 10 and received 4 leave 6; over-receipt gives a negative
                    // remainder.
                    row.HachuZansu = row.Hachusu - row.Nyukasu;
                    row.Key2Code = bySeihin ? row.SeihinCode : row.ShizaiCode;
                    row.Key2Mei1 = bySeihin ? row.SeihinMei : row.ShizaiMei;
                    data.Add(row);
                }
            }

            // The selector returns the product code for SeihinKey and the material code for every
            // other item.
            data = PelrinixHaniFilter.ApplyCodes(condition, data, hinmoku, (id, row) => id == KomokuID.SeihinKey ? row.SeihinCode : row.ShizaiCode);
            List<BES3B00> rows = new List<BES3B00>();
            // GroupBy keeps groups in order of each key's first appearance and keeps rows in input
            // order, so the reader's sort decides the layout.
            foreach (IGrouping<string, BES3B00> key2 in data.GroupBy(row => row.Key2Code))
            {
                BES3B00 first = key2.First();
                // The heading row takes the name and TehaiNo from the group's first row.
                rows.Add(new BES3B00() { DataKubun = BES3B00.DataKubunType.Key2, Key2Code = key2.Key, Key2Mei1 = first.Key2Mei1, TehaiNo = first.TehaiNo });
                rows.AddRange(key2);
                rows.Add(Sum(key2, BES3B00.DataKubunType.TotalKey2, key2.Key, first.Key2Mei1));
            }
            // The period total is added only when rows survived filtering; an empty selection
            // yields an empty list.
            if (data.Count > 0)
            {
                rows.Add(Sum(data, BES3B00.DataKubunType.TotalKikan, null, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>数量と金額を合計した行を作ります。</summary>
        private static BES3B00 Sum(IEnumerable<BES3B00> rows, BES3B00.DataKubunType kubun, string key2Code, string key2Mei1)
        {
            // HachuKingaku is summed from amounts already rounded per row, so a total matches the
            // sum of the printed lines. SuryoKetaShizai takes the largest digit count, or 0 for no
            // rows, so the total shows as many decimals as its widest row.
            return new BES3B00()
            {
                DataKubun = kubun,
                Key2Code = key2Code,
                Key2Mei1 = key2Mei1,
                Hitsuyosu = rows.Sum(row => row.Hitsuyosu),
                Hikiatesu = rows.Sum(row => row.Hikiatesu),
                Hachusu = rows.Sum(row => row.Hachusu),
                HachuKingaku = rows.Sum(row => row.HachuKingaku),
                Nyukasu = rows.Sum(row => row.Nyukasu),
                HachuZansu = rows.Sum(row => row.HachuZansu),
                SuryoKetaShizai = rows.Select(row => row.SuryoKetaShizai).DefaultIfEmpty(0).Max(),
            };
        }
    }
}
