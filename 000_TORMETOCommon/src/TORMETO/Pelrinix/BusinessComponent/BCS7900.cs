/*
 * Builds journal summary rows for a date range. It first rejects any department key. It then loads
 * purchase journal lines and payment journal lines for the range. For each of three accounts, in a
 * fixed order, it emits a credit row split by counterpart, the per-tax-rate debit rows with their
 * total, and a payment row split by payment kind. Purchase lines are kept as ShireLine objects and
 * passed to ShiwakeZeiRitsuShukei, which produces the credit sums and the debit rows, while
 * payments are kept as tuples and summed here.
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
    /// 仕訳集計表（期間の仕入・購入と支払の仕訳を科目ごとに集計した表）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS7900 : ContextBoundObject
    {
        /// <summary>
        /// 期間の仕訳を科目（仕入・仕入以外・前払金）ごとに集計し、貸方（相手ごとの金額）、借方（税率ごとの外税・内税の仕入と消費税、
        /// その計、調整額、非課税、税抜と消費税の合計）、支払（種別ごと）の行を返します。部門での集計はしません（指定があれば誤りです）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES7900CL>> CalculateOutput(BES7900Condition condition)
        {
            BusinessEntityResult<List<BES7900CL>> result = new BusinessEntityResult<List<BES7900CL>>();
            // Any Key1 other than None or Null stops the calculation with error BCS79001. In that
            // case Target is left unset and no rows are read.
            if (condition.Key1 != KomokuID.None && condition.Key1 != KomokuID.Null)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCS79001", "仕訳集計表は部門で集計できません。分類項目を全社合計にしてください。");
                return result;
            }
            // An empty bound widens the range to its extreme: 0 for the start and 99991231 for the
            // end. Both bounds are handed as plain integers to the two gateway queries below.
            int from = condition.CalcDateFrom.IsEmpty() ? 0 : (int)condition.CalcDateFrom;
            int to = condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo;

            var shire = new List<ShireLine>();
            // Only reader columns 2 to 9 are read. Column 2 is the account, 3 the counterpart, 4
            // the tax kind, then rate, amount, tax, adjustment and tax adjustment.
            using (IDataReader reader = new PelrinixShireShiwakeGateway().SelectByHizuke(from, to))
            {
                while (reader.Read())
                {
                    shire.Add(new ShireLine()
                    {
                        Kamoku = (NSKamokuType)TableGateway.FromDBShort(reader, 2),
                        Aite = TableGateway.FromDBShort(reader, 3),
                        Zei = TableGateway.FromDBShort(reader, 4),
                        Ritsu = reader.GetDecimal(5),
                        Kingaku = reader.GetDecimal(6),
                        Zeigaku = reader.GetDecimal(7),
                        Chosei = reader.GetDecimal(8),
                        ZeiChosei = reader.GetDecimal(9),
                    });
                }
            }
            // Each payment is a tuple of account, payment kind code and amount.
            var shiharai = new List<Tuple<NSKamokuType, short, decimal>>();
            using (IDataReader reader = new PelrinixShiharaiShiwakeGateway().SelectByHizuke(from, to))
            {
                while (reader.Read())
                {
                    shiharai.Add(Tuple.Create((NSKamokuType)TableGateway.FromDBShort(reader, 2), TableGateway.FromDBShort(reader, 3), reader.GetDecimal(4)));
                }
            }

            List<BES7900CL> rows = new List<BES7900CL>();
            // Rows come out grouped by account in this order. An account with neither purchase
            // lines nor payments adds no rows at all.
            foreach (NSKamokuType kamoku in new[] { NSKamokuType.Shiire, NSKamokuType.ShiireIgai, NSKamokuType.Maebarai })
            {
                var lines = shire.Where(s => s.Kamoku == kamoku).ToList();
                if (lines.Count > 0)
                {
                    // 貸方：相手ごとの支払うべき額（外税は消費税を足し、調整額を含めます）
                    BES7900CL kashikata = new BES7900CL() { DataKubun = BES7900CL.DataKubunType.ShireKashikataMei, Kamoku = kamoku,
                        Kaikakekin = ShiwakeZeiRitsuShukei.SumAite(lines, 0), Genkin = ShiwakeZeiRitsuShukei.SumAite(lines, 1),
                        Card = ShiwakeZeiRitsuShukei.SumAite(lines, 2), Sonota = ShiwakeZeiRitsuShukei.SumAite(lines, 3) };
                    // The total covers only the four counterpart codes 0 to 3 asked for above. A
                    // line with any other counterpart code shows in no credit column.
                    kashikata.Gokei = kashikata.Kaikakekin + kashikata.Genkin + kashikata.Card + kashikata.Sonota;
                    rows.Add(kashikata);

                    // 借方：税率ごとの明細（最初の明細が見出しを兼ねます）とその計
                    List<BES7900CL> karikata = ShiwakeZeiRitsuShukei.CreateMeisai(lines,
                        () => new BES7900CL() { DataKubun = BES7900CL.DataKubunType.ShireKarikataMei, Kamoku = kamoku });
                    rows.AddRange(karikata);
                    rows.Add(ShiwakeZeiRitsuShukei.FillTotal(lines, karikata,
                        new BES7900CL() { DataKubun = BES7900CL.DataKubunType.ShireKarikataMeisai, Kamoku = kamoku }));
                }

                // Payments are handled separately from purchase lines. An account that has
                // payments but no purchase lines still gets its payment row.
                var payments = shiharai.Where(s => s.Item1 == kamoku).ToList();
                if (payments.Count > 0)
                {
                    // Sums the amounts for one payment kind code, returning 0 when none match.
                    // Only codes 1 to 9 are requested, so payments with any other code appear in
                    // no column.
                    Func<short, decimal> syubetsu = kubun => payments.Where(s => s.Item2 == kubun).Sum(s => s.Item3);
                    rows.Add(new BES7900CL()
                    {
                        DataKubun = BES7900CL.DataKubunType.ShiharaiMei,
                        Kamoku = kamoku,
                        ShiharaiGenkin = syubetsu(1),
                        ShiharaiKogite = syubetsu(2),
                        ShiharaiFurikomi = syubetsu(3),
                        ShiharaiTegata = syubetsu(4),
                        ShiharaiSosai = syubetsu(5),
                        ShiharaiNebiki = syubetsu(6),
                        ShiharaiSonota = syubetsu(7),
                        ShiharaiDensai = syubetsu(8),
                        Maebarai = syubetsu(9),
                    });
                }
            }
            // Status is left at its default on success.
            result.Target = rows;
            return result;
        }

        /// <summary>仕入・購入の仕訳の１行（科目と、相手・税の区分・税率・金額・消費税・調整額）</summary>
        private sealed class ShireLine : ShiwakeZeiLine
        {
            /// <summary>
            /// Used only to split the loaded lines by account. The counterpart, tax and amount
            /// fields come from ShiwakeZeiLine.
            /// </summary>
            public NSKamokuType Kamoku;
        }
    }
}
