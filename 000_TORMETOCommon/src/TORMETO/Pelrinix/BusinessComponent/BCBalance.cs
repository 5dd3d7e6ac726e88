/*
 * Builds the balance report for one account of the suspense, advance-received or advance-paid
 * kind. Movement rows up to the end date are read once and each is joined to its partner's master
 * row. They are then filtered by the output ranges and the department group, and grouped by the
 * two summary keys and the partner. In each group, rows before the start date make the
 * carried-over balance and rows in the period are split by movement kind. The detail rows are then
 * ordered by key and interleaved with key subtotals, followed by a period total.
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
    /// 残高表（仮受金・前受金・前払金の残高表）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCBalance : ContextBoundObject
    {
        /// <summary>増減の明細の１行</summary>
        private class Ido
        {
            public string TorihikisakiCode;
            public int Date;
            /// <summary>
            /// Within the period, kind 0 counts as an occurrence, 1 and 2 as the two transfers and
            /// 3 as a refund; before the period, every non-zero kind is subtracted.
            /// </summary>
            public short IdoKubun;
            public decimal Kingaku;
            public string TantousyaCode;
            public string TantousyaMei;
            public string Mei1;
            public string Mei2;
            /// <summary>キー・出力範囲・部門グループの項目を求める行（部門は取引先の主部門）</summary>
            public PelrinixKomokuRow Row;
        }

        /// <summary>
        /// 業務・科目の取引先ごとに、繰越残高（A：期間の前までの発生－振替－返金）、期間の発生額（B）、振替（売掛金・買掛金へ、
        /// 前受金・未払金へ）と返金（その合計 C）、差引残高（A＋B－C）を出し、集計２・集計１（なし・科目・担当者）の計と期間合計を付けます。
        /// 差引残高のない取引先は「差引残高が無い取引先の出力」のときだけ出します。集計キー・出力範囲の科目・担当者名は増減のもの、
        /// ほかの項目は取引先とそのマスター（取引先）から求め、求められない項目（商品・担当者区分・部門区分・予備…）は断ります。
        /// 部門グループを指定すれば、取引先の主部門がその部門グループに属する取引先だけを集計します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEBalance>> CalculateOutput(BEBalanceCondition condition)
        {
            BusinessEntityResult<List<BEBalance>> result = new BusinessEntityResult<List<BEBalance>>() { Target = new List<BEBalance>() };
            // Payment systems use supplier master columns and system kind 1; all others use
            // customer columns and 0.
            bool shiharai = condition.SystemKubun == PelrinixKanApplicationType.Shiharai;
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver((shiharai ? PelrinixKomokuColumns.Shiresaki : PelrinixKomokuColumns.Tokuisaki)
                | PelrinixKomokuColumns.Bumon);
            string kamokuName = BEOutputTargetTotal.GetKamokuName(condition.SystemKubun, condition.Kamoku);
            // The lambda marks the salesperson and account keys as handled here by KeyOf. When
            // Refuses returns true, the result goes back with an empty Target.
            if (komoku.Refuses(result, condition, kamokuName + "残高表", "BCBAL", key => IsTantousya(key) || IsKamoku(key), condition.Key1, condition.Key2, condition.OrderKey))
            {
                return result;
            }
            // Ranges whose item is None or NON are dropped.
            var ranges = new[] {
                Tuple.Create(condition.Hani1, condition.Hani1From, condition.Hani1To),
                Tuple.Create(condition.Hani2, condition.Hani2From, condition.Hani2To),
                Tuple.Create(condition.Hani3, condition.Hani3From, condition.Hani3To) }
                .Where(range => !IsNone(range.Item1)).ToList();
            int from = (int)condition.CalcDateFrom;
            int to = (int)condition.CalcDateTo;
            short systemKubun = (short)(shiharai ? 1 : 0);

            List<Ido> idos = new List<Ido>();
            // Rows are read up to the end date with no lower bound, because those before the start
            // date feed the carried-over balance.
            using (IDataReader reader = new PelrinixKariMaeIdoGateway().SelectUntil(systemKubun, (int)condition.Kamoku, to))
            {
                while (reader.Read())
                {
                    // A null salesperson code becomes empty, so grouping and range comparison
                    // treat it as an ordinary value.
                    idos.Add(new Ido()
                    {
                        TorihikisakiCode = TableGateway.FromDBString(reader, 0),
                        Date = TableGateway.FromDBInt(reader, 1),
                        IdoKubun = TableGateway.FromDBShort(reader, 2),
                        Kingaku = reader.GetDecimal(3),
                        TantousyaCode = TableGateway.FromDBString(reader, 4) ?? string.Empty,
                        TantousyaMei = TableGateway.FromDBString(reader, 5),
                        Mei1 = TableGateway.FromDBString(reader, 6),
                        Mei2 = TableGateway.FromDBString(reader, 7),
                    });
                }
            }
            // Each movement gets its partner's master row before any filtering, since the ranges,
            // the department group and the keys all read it.
            idos.ForEach(ido => ido.Row = komoku.PartnerRow(ido.TorihikisakiCode));
            // 出力範囲（担当者コード）。科目は一つなので、範囲に科目の名前か科目の値が入らなければ何も出しません。ほかの項目の範囲は行の項目で絞ります。
            foreach (var range in ranges)
            {
                if (IsTantousya(range.Item1))
                {
                    // Ranges apply one after another, so several salesperson ranges narrow the set
                    // together.
                    idos = idos.Where(ido => InRange(ido.TantousyaCode, range.Item2, range.Item3)).ToList();
                }
                else if (IsKamoku(range.Item1) && !InRange(((int)condition.Kamoku).ToString(), range.Item2, range.Item3))
                {
                    // Example: account 12 with an account range of 20–30 clears all rows, because
                    // only one account is reported.
                    idos.Clear();
                }
            }
            // The remaining range items are applied to the partner rows, then partners whose main
            // department falls outside the department group are removed.
            idos = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, idos, ido => ido.Row), ido => ido.Row, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);

            List<BEBalance> details = new List<BEBalance>();
            // The key tuples compare by value and None keys are null, so rows group by key pair
            // and partner.
            foreach (var group in idos.GroupBy(ido => new
            {
                Key1 = KeyOf(komoku, condition.Key1, ido, condition, kamokuName),
                Key2 = KeyOf(komoku, condition.Key2, ido, condition, kamokuName),
                ido.TorihikisakiCode,
            }))
            {
                // For the carried-over balance, kind 0 adds and every other kind subtracts; for
                // example, 1,000 occurred and 300 transferred give 700.
                BEBalance row = new BEBalance()
                {
                    DataKubun = BEBalance.DataType.AtukaiShohinMeishu,
                    TorihikisakiCode = group.Key.TorihikisakiCode,
                    TorihikisakiMei1 = group.First().Mei1,
                    TorihikisakiMei2 = group.First().Mei2,
                    Key1Code = group.Key.Key1 != null ? group.Key.Key1.Item1 : null,
                    Key1Mei1 = group.Key.Key1 != null ? group.Key.Key1.Item2 : null,
                    Key2Code = group.Key.Key2 != null ? group.Key.Key2.Item1 : null,
                    Key2Mei1 = group.Key.Key2 != null ? group.Key.Key2.Item2 : null,
                    KurikoshiZandaka = group.Where(ido => ido.Date < from).Sum(ido => ido.IdoKubun == 0 ? ido.Kingaku : -ido.Kingaku),
                };
                // The period has no upper check here, because the reader already stopped at the
                // end date.
                List<Ido> period = group.Where(ido => ido.Date >= from).ToList();
                row.Hasseigaku = period.Where(ido => ido.IdoKubun == 0).Sum(ido => ido.Kingaku);
                row.Furikae1 = period.Where(ido => ido.IdoKubun == 1).Sum(ido => ido.Kingaku);
                row.Furikae2 = period.Where(ido => ido.IdoKubun == 2).Sum(ido => ido.Kingaku);
                // Within the period, kinds other than 0–3 count toward none of the four sums.
                row.Henkin = period.Where(ido => ido.IdoKubun == 3).Sum(ido => ido.Kingaku);
                Complete(row);
                // Example: 700 carried over, 500 occurred and 1,200 of transfers and refunds give
                // zero, so the partner is left out unless zero-balance partners are requested.
                if (!condition.IsZandakaTorihikisaki && row.SashihikiZandaka == 0m)
                {
                    continue;
                }
                details.Add(row);
            }

            // With the account as the order key, each row is prefixed with the account number
            // padded to five digits (12 becomes 00012); since there is one account, every row gets
            // the same prefix.
            Func<BEBalance, string> order = IsKamoku(condition.OrderKey)
                ? (Func<BEBalance, string>)(row => ((int)condition.Kamoku).ToString("D5") + row.TorihikisakiCode)
                : (row => row.TorihikisakiCode);
            List<BEBalance> rows = result.Target;
            // Missing key codes group as empty strings and sort first in ordinal order; when a key
            // is None, all rows share one group.
            foreach (var key1 in details.GroupBy(row => row.Key1Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                foreach (var key2 in key1.GroupBy(row => row.Key2Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    rows.AddRange(key2.OrderBy(order, StringComparer.Ordinal));
                    if (!IsNone(condition.Key2))
                    {
                        // A subtotal follows each key2 block only when key 2 is set, and the key1
                        // subtotal below works the same way.
                        rows.Add(Total(BEBalance.DataType.ShokeiKamokuKei, key2, key2.First()));
                    }
                }
                if (!IsNone(condition.Key1))
                {
                    rows.Add(Total(BEBalance.DataType.MeishuKamokuKei, key1, key1.First()));
                }
            }
            if (details.Count > 0)
            {
                // The period total is added only when at least one detail row exists, so an empty
                // report has no rows at all.
                rows.Add(Total(BEBalance.DataType.KikanGokei, details, null));
            }
            return result;
        }

        private static bool IsNone(KomokuID key)
        {
            // Both None and NON mean no item.
            return key == KomokuID.None || key == KomokuID.NON;
        }

        private static bool IsTantousya(KomokuID key)
        {
            return key == KomokuID.Tantousyamei;
        }

        private static bool IsKamoku(KomokuID key)
        {
            return key == KomokuID.KamokuName || key == KomokuID.KamokuCode || key == KomokuID.KamokuKey || key == KomokuID.Kamoku;
        }

        private static bool InRange(string code, string from, string to)
        {
            // A null code compares as empty and an empty bound is open; in ordinal order, 150 is
            // within 100–199 but 20 is not.
            code = code ?? string.Empty;
            return (string.IsNullOrEmpty(from) || string.CompareOrdinal(code, from) >= 0)
                && (string.IsNullOrEmpty(to) || string.CompareOrdinal(code, to) <= 0);
        }

        /// <summary>集計項目の値（コードと名称）。「なし」は null です。</summary>
        private static Tuple<string, string> KeyOf(PelrinixKomokuResolver komoku, KomokuID key, Ido ido, BEBalanceCondition condition, string kamokuName)
        {
            if (IsTantousya(key))
            {
                return Tuple.Create(ido.TantousyaCode, ido.TantousyaMei);
            }
            if (IsKamoku(key))
            {
                return Tuple.Create(((int)condition.Kamoku).ToString(), kamokuName);
            }
            if (IsNone(key))
            {
                return null;
            }
            // Other keys come from the partner's master row as a code and name pair.
            string[] value = komoku.Resolve(key, ido.Row);
            return Tuple.Create(value[0], value[1]);
        }

        /// <summary>振替合計（C）と差引残高（A＋B－C）を計算します。</summary>
        private static void Complete(BEBalance row)
        {
            row.FurikaeTotal = row.Furikae1 + row.Furikae2 + row.Henkin;
            // Example: A of 700, B of 500 and C of 200 give 1,000.
            row.SashihikiZandaka = row.KurikoshiZandaka + row.Hasseigaku - row.FurikaeTotal;
        }

        /// <summary>行の計を作ります（集計キーは first のもの）。</summary>
        private static BEBalance Total(BEBalance.DataType dataKubun, IEnumerable<BEBalance> rows, BEBalance first)
        {
            // The period total passes no first row, so its keys stay null; only the key2 subtotal
            // keeps the key2 code and name.
            BEBalance total = new BEBalance()
            {
                DataKubun = dataKubun,
                Key1Code = first != null ? first.Key1Code : null,
                Key1Mei1 = first != null ? first.Key1Mei1 : null,
                Key2Code = dataKubun == BEBalance.DataType.ShokeiKamokuKei && first != null ? first.Key2Code : null,
                Key2Mei1 = dataKubun == BEBalance.DataType.ShokeiKamokuKei && first != null ? first.Key2Mei1 : null,
                KurikoshiZandaka = rows.Sum(row => row.KurikoshiZandaka),
                Hasseigaku = rows.Sum(row => row.Hasseigaku),
                Furikae1 = rows.Sum(row => row.Furikae1),
                Furikae2 = rows.Sum(row => row.Furikae2),
                Henkin = rows.Sum(row => row.Henkin),
            };
            // C and the balance are recomputed from the summed columns, which matches summing each
            // row's own values because both are plain sums and differences.
            Complete(total);
            return total;
        }
    }
}
