/*
 * Sums shipped and returned quantities per ship-to and product. It reads every row of the kind
 * given by DataType, keeps only the rows inside the output ranges, and folds them into report rows
 * for each warehouse. CalculateOutput first rejects an unsupported Key1 or range item. It then
 * groups rows by warehouse, by the Key2 side (ship-to or product), and by the Key3 side plus
 * management number. Before decides which rows feed the carried-over balance, and Sum builds every
 * subtotal row from detail rows already computed. Product master fields are collected into a
 * dictionary while reading and looked up for each detail afterwards.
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
    /// 仮出荷一覧表（出荷先別・商品別の受払の集計）を作るビジネスコンポーネントです。預り品一覧表（BCSD300）も同じ計算です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSE300 : ContextBoundObject
    {
        /// <summary>出力範囲の項目と、その値を持つ受払の項目</summary>
        private static readonly Dictionary<KomokuID, Func<BESE200, object>> s_HaniItems = new Dictionary<KomokuID, Func<BESE200, object>>()
        {
            { KomokuID.TorihikisakiSyu_SaikikaiYoteibi, row => row.SyukasakiCode },
            { KomokuID.TorihikisakiAzu_SaikikaiYoteibi, row => row.SyukasakiCode },
            { KomokuID.SyohinCode, row => row.SyohinCode },
            { KomokuID.Souko, row => row.SokoCode },
            { KomokuID.KanriNo, row => row.KanriNo },
        };

        /// <summary>受払の種類（仮出荷）</summary>
        protected virtual AzuDataType DataType
        {
            // CalculateOutput passes this value to the gateway, so it decides which kind of rows
            // are read.
            get { return AzuDataType.SE200; }
        }

        /// <summary>
        /// 出力範囲に入る受払を倉庫ごとに、別（キー２：出荷先か商品）の組に分け、キー３（もう一方）と管理Noごとに繰越残数（期間の前）・
        /// 出荷数・戻り数・残数を集計して、別の見出し（■）、明細、別の計、倉庫の合計の順に返します。すべて 0 の明細は出しません。
        /// 毎（キー１）が管理Noなら、倉庫の中を管理Noごとに分けて、その別の組の後に毎の計を付けます。受払が値を持たない毎
        /// （再貸出予定日・収支No・実種類など）と出力範囲の項目は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESE300>> CalculateOutput(BESE300Condition condition)
        {
            BusinessEntityResult<List<BESE300>> result = new BusinessEntityResult<List<BESE300>>() { Target = new List<BESE300>() };
            // Key1 may only be None or KanriNo; any other value returns an error result whose
            // Target is the empty list.
            bool kanriGoto = condition.Key1 == KomokuID.KanriNo;
            if (condition.Key1 != KomokuID.None && !kanriGoto)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCSE3001", "一覧表はこの毎で集計できません。毎を「なし」か管理Noにしてください。");
                return result;
            }
            // Every Hani1..Hani5 that is not None must be a key of s_HaniItems, because the range
            // filter is given this map to read row values.
            if (new[] { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 }.Any(id => id != KomokuID.None && !s_HaniItems.ContainsKey(id)))
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCSE3002", "一覧表はこの項目で範囲を指定できません。");
                return result;
            }
            bool bySyohin = condition.Key2 == KomokuID.SyohinCode;
            List<BESE200> data = new List<BESE200>();
            // 商品ごとの商品名２・規格型番・色・サイズ（商品マスター）
            Dictionary<string, string[]> syohin = new Dictionary<string, string[]>();
            // An empty CalcDateTo is passed to the gateway as 0.
            int to = condition.CalcDateTo.IsEmpty() ? 0 : (int)condition.CalcDateTo;
            using (IDataReader reader = new PelrinixAzukariGateway().SelectByType(this.DataType, to))
            {
                while (reader.Read())
                {
                    data.Add(new BESE200()
                    {
                        KanriNo = TableGateway.FromDBString(reader, 3),
                        Hizuke = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        SokoCode = TableGateway.FromDBString(reader, 5),
                        SyukasakiCode = TableGateway.FromDBString(reader, 6),
                        SyukasakiMei1 = TableGateway.FromDBString(reader, 7),
                        SyukasakiMei2 = TableGateway.FromDBString(reader, 8),
                        SyohinCode = TableGateway.FromDBString(reader, 9),
                        SyohinMei = TableGateway.FromDBString(reader, 10),
                        Syukasu = reader.GetDecimal(13),
                        Modorisu = reader.GetDecimal(14),
                        SuryoKeta = TableGateway.FromDBShort(reader, 15),
                        SokoMei = TableGateway.FromDBString(reader, 17),
                    });
                    // Keyed by product code, so a later row with the same code overwrites the
                    // earlier entry; since each row read writes its own code here, the lookup for
                    // a detail finds an entry for any row that survives the range filter.
                    syohin[TableGateway.FromDBString(reader, 9)] = new[] { TableGateway.FromDBString(reader, 18), TableGateway.FromDBString(reader, 19),
                        TableGateway.FromDBString(reader, 20), TableGateway.FromDBString(reader, 21) };
                }
            }
            // Filtering happens before grouping, so excluded rows affect neither the carried-over
            // balance nor any total.
            data = PelrinixHaniFilter.Apply(condition, data, s_HaniItems);

            // Both selectors return code, name 1 and name 2; a product has only one name, so its
            // third slot is null. Key2 and Key3 are always opposite sides: when Key2 is the
            // product, Key3 is the ship-to, and vice versa.
            Func<BESE200, string[]> key2 = row => bySyohin ? new[] { row.SyohinCode, row.SyohinMei, null } : new[] { row.SyukasakiCode, row.SyukasakiMei1, row.SyukasakiMei2 };
            Func<BESE200, string[]> key3 = row => bySyohin ? new[] { row.SyukasakiCode, row.SyukasakiMei1, row.SyukasakiMei2 } : new[] { row.SyohinCode, row.SyohinMei, null };
            List<BESE300> rows = new List<BESE300>();
            // Warehouses come out in the order they first appear in the reader; they are not
            // sorted.
            foreach (IGrouping<string, BESE200> soko in data.GroupBy(row => row.SokoCode))
            {
                List<BESE300> sokoDetails = new List<BESE300>();
                // Remembers where this warehouse's rows begin so the KanriNo reordering below
                // takes out only those rows.
                int start = rows.Count;
                // With no Key1 this returns null, and concatenating null gives an empty string, so
                // the group key is just a tab plus the Key2 code and the Key1 ordering treats all
                // groups as equal.
                Func<BESE200, string> key1 = row => kanriGoto ? row.KanriNo : null;
                foreach (IGrouping<string, BESE200> group in soko.GroupBy(row => key1(row) + "\t" + key2(row)[0])
                    .OrderBy(g => key1(g.First()), StringComparer.Ordinal).ThenBy(g => key2(g.First())[0], StringComparer.Ordinal))
                {
                    List<BESE300> details = new List<BESE300>();
                    // Details are split by KanriNo even when Key1 is None, so one Key3 code can
                    // produce several detail rows, one per management number.
                    foreach (var line in group.GroupBy(row => new { Key3 = key3(row)[0], row.KanriNo })
                        .OrderBy(g => g.Key.Key3, StringComparer.Ordinal).ThenBy(g => g.Key.KanriNo, StringComparer.Ordinal))
                    {
                        BESE200 top = line.First();
                        string[] k3 = key3(top);
                        // Takes SyohinMei2, KikakuKataban, Color and Size, in that order, for the
                        // product of the line's first row.
                        string[] item = syohin[top.SyohinCode];
                        int kanriNo;
                        // A non-numeric management number becomes 0. Rows before the period feed
                        // only KurikoshiZansu, as shipped minus returned; rows in the period feed
                        // Syukasu and Modorisu. Example: before the start, 10 shipped and 3
                        // returned give a carry-over of 7; in the period, 5 shipped and 2 returned
                        // give a remaining count of 7 + 5 - 2 = 10.
                        BESE300 detail = new BESE300()
                        {
                            DataKubun = BESE300.DataKubunType.Hyojun,
                            SokoCode = soko.Key,
                            SokoMei = top.SokoMei,
                            Key3Code = k3[0],
                            Key3Mei1 = k3[1],
                            Key3Mei2 = k3[2],
                            SyohinMei2 = item[0],
                            KikakuKataban = item[1],
                            Color = item[2],
                            Size = item[3],
                            KanriNo = int.TryParse(top.KanriNo, out kanriNo) ? kanriNo : 0,
                            KurikoshiZansu = line.Where(row => Before(row, condition)).Sum(row => row.Syukasu - row.Modorisu),
                            Syukasu = line.Where(row => !Before(row, condition)).Sum(row => row.Syukasu),
                            Modorisu = line.Where(row => !Before(row, condition)).Sum(row => row.Modorisu),
                            SuryoKeta = top.SuryoKeta,
                        };
                        detail.Zansu = detail.KurikoshiZansu + detail.Syukasu - detail.Modorisu;
                        // A line whose three quantities are all zero also has a zero remaining
                        // count, so dropping it changes no total.
                        if (detail.KurikoshiZansu != 0m || detail.Syukasu != 0m || detail.Modorisu != 0m)
                        {
                            details.Add(detail);
                        }
                    }
                    // A Key2 group with no surviving detail gets neither a header nor a subtotal.
                    if (details.Count == 0)
                    {
                        continue;
                    }
                    string[] k2 = key2(group.First());
                    string k1 = key1(group.First());
                    // The header carries the Key1 and Key2 values, and the detail rows get the
                    // same values next, so every row of the group shares them.
                    rows.Add(new BESE300() { DataKubun = BESE300.DataKubunType.Kyoyo, SokoCode = soko.Key, SokoMei = group.First().SokoMei, Key1Code = k1, Key2Code = k2[0], Key2Mei1 = k2[1], Key2Mei2 = k2[2] });
                    details.ForEach(detail => { detail.Key1Code = k1; detail.Key2Code = k2[0]; detail.Key2Mei1 = k2[1]; detail.Key2Mei2 = k2[2]; });
                    rows.AddRange(details);
                    // Of the key fields, the subtotal receives only the Key1 code, the Key2 code
                    // and Key2 name 1.
                    BESE300 total = Sum(details, BESE300.DataKubunType.Syuukei);
                    total.Key1Code = k1;
                    total.Key2Code = k2[0];
                    total.Key2Mei1 = k2[1];
                    rows.Add(total);
                    // Kept apart from rows, so the warehouse total sums detail rows only and never
                    // headers or subtotals.
                    sokoDetails.AddRange(details);
                }
                // Groups were ordered by KanriNo first, so each management number's rows are
                // already contiguous; regrouping keeps that order and only inserts a Kei row after
                // each block.
                if (kanriGoto)
                {
                    // 毎（管理No）の組の後に、その計
                    List<BESE300> keyed = rows.Skip(start).ToList();
                    // Only this warehouse's rows are taken out and appended back block by block;
                    // rows before start are untouched.
                    rows.RemoveRange(start, keyed.Count);
                    foreach (IGrouping<string, BESE300> key1Rows in keyed.GroupBy(row => row.Key1Code))
                    {
                        rows.AddRange(key1Rows);
                        // Only detail rows are summed, so headers and subtotals in the block are
                        // not counted twice. Every block holds at least one detail, because empty
                        // groups were skipped, so Sum never gets an empty list.
                        BESE300 kei = Sum(key1Rows.Where(row => row.DataKubun == BESE300.DataKubunType.Hyojun).ToList(), BESE300.DataKubunType.Kei);
                        kei.Key1Code = key1Rows.Key;
                        rows.Add(kei);
                    }
                }
                // Sum reads details[0], so a warehouse whose groups were all dropped gets no total
                // row.
                if (sokoDetails.Count > 0)
                {
                    rows.Add(Sum(sokoDetails, BESE300.DataKubunType.Goukei));
                }
            }
            result.Target = rows;
            return result;
        }

        /// <summary>受払が期間の開始より前（繰越残数に入れる）なら true</summary>
        private static bool Before(BESE200 row, BESE300Condition condition)
        {
            // An empty CalcDateFrom carries nothing over and counts every row as activity in the
            // period; a row dated exactly on CalcDateFrom falls in the period.
            return !condition.CalcDateFrom.IsEmpty() && row.Hizuke < condition.CalcDateFrom;
        }

        /// <summary>数量を合計した計の行を作ります（倉庫は最初の明細のもの）。</summary>
        private static BESE300 Sum(List<BESE300> details, BESE300.DataKubunType kubun)
        {
            // Needs at least one detail, because the warehouse comes from details[0]. Zansu is
            // summed rather than recomputed, and SuryoKeta takes the widest digit count among the
            // details.
            return new BESE300()
            {
                DataKubun = kubun,
                SokoCode = details[0].SokoCode,
                SokoMei = details[0].SokoMei,
                KurikoshiZansu = details.Sum(row => row.KurikoshiZansu),
                Syukasu = details.Sum(row => row.Syukasu),
                Modorisu = details.Sum(row => row.Modorisu),
                Zansu = details.Sum(row => row.Zansu),
                SuryoKeta = details.Max(row => row.SuryoKeta),
            };
        }
    }
}
