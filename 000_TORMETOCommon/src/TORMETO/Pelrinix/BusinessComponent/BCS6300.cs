/*
 * Builds the payment detail report. For each selected account, rows come from
 * PelrinixShiharaiTegataGateway.SelectMeisai and are filtered by slip number and settlement date.
 * Rows that share a slip number merge into one detail row per account and slip, with amounts split
 * by payment kind. The details are then narrowed by output ranges and department group, given key
 * 1 and key 2 codes, sorted, and emitted with optional key 2 headings, key 2 and key 1 subtotals
 * and a final period total. The lines and types lookups are filled while reading and must be
 * complete before rowOf or keyOf run, because both index them directly.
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
    /// 支払明細表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS6300 : ContextBoundObject
    {
        /// <summary>支払の科目と、期間・キー１の計の行の種類</summary>
        private static readonly NSKamokuType[] s_Kamokus = { NSKamokuType.Shiire, NSKamokuType.ShiireIgai, NSKamokuType.Maebarai };

        /// <summary>
        /// 支払日の範囲、伝票番号の範囲、対象精算日（支払先の精算のうち支払日以後で最初の精算期間の終わり）の範囲、支払の科目、振替伝票の扱いで支払伝票を読み、伝票（科目ごと）を１行にして種別ごとの金額に分け、
        /// キー１の組ごとに（キー２の組ごとに見出し・明細・科目の計と合計を並べ）科目の計と合計を、明細があれば最後に期間の科目の計と合計を付けて返します。
        /// キー・出力範囲の項目は伝票（最初の行の支払先・部門・担当者、科目、種別）と支払先のマスターから求め（求められない項目は断ります）、
        /// 部門グループを指定すれば、部門がその部門グループに属する伝票だけを集計します。
        /// 明細の種別は伝票の最初の行の種別、計の種別は集計（全種別の計）です（種別なしのキー２の見出しは画面にだけ出て、印刷されません）。出力しない種別の金額は選択外に入ります。
        /// 支払の表が持たないプロジェクトの出力はしません（指定があれば誤りです）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES6300>> CalculateOutput(BES6300Condition condition)
        {
            BusinessEntityResult<List<BES6300>> result = new BusinessEntityResult<List<BES6300>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Shiharaisaki
                | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya);
            // 科目・支払種別は伝票のものです
            Func<KomokuID, bool> own = id => id == KomokuID.PelrinixKamoku || id == KomokuID.PelrinixShiharaiSyubetsu;
            // Refuses is passed own so that account and payment kind, which come from the slip
            // rather than from master data, are accepted as key items. On refusal the result
            // already carries the reason and is returned unchanged.
            if (komoku.Refuses(result, condition, "支払明細表", "BCS6300", own, condition.Key1, condition.Key2))
            {
                return result;
            }
            // 伝票（科目・伝票番号）の最初の行の支払先・部門・担当者と支払種別
            Dictionary<string, PelrinixKomokuRow> lines = new Dictionary<string, PelrinixKomokuRow>();
            Dictionary<string, short> types = new Dictionary<string, short>();
            // The slip key joins the account's short value and the slip number with a tab, because
            // the same slip number can appear under different accounts. For example, account value
            // 1 and slip 120 give "1\t120".
            Func<BES6300, string> slipOf = d => (short)d.Kamoku + "\t" + d.DenpyoNo;
            Func<BES6300, PelrinixKomokuRow> rowOf = d => lines[slipOf(d)];
            // Each key is a code, name array read by index 0 and 1. For payment kind the code is
            // the first row's type number as text and the name is null.
            Func<KomokuID, BES6300, string[]> keyOf = (id, d) => id == KomokuID.PelrinixKamoku ? PaymentKindColumns.Kamoku((short)d.Kamoku)
                : id == KomokuID.PelrinixShiharaiSyubetsu ? new[] { types[slipOf(d)].ToString(), null, null } : komoku.Resolve(id, rowOf(d));
            // This check runs after Refuses, so a refused key combination is reported before the
            // project error.
            if (condition.IsProject)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCS63002", "支払明細表はプロジェクトを出力できません（支払伝票はプロジェクトを持ちません）。出力項目のプロジェクトを外してください。");
                return result;
            }
            // Every defined PaymentType value is passed, and Distinct drops aliases that share a
            // value. The query is therefore not narrowed by kind, and the kind split happens in
            // Add.
            List<short> syubetsu = Enum.GetValues(typeof(PaymentType)).Cast<PaymentType>().Distinct().Select(t => (short)t).ToList();
            List<BES6300> details = new List<BES6300>();
            // Each account is read by its own query with its own slips dictionary, so one slip
            // number under two accounts yields two detail rows.
            foreach (NSKamokuType kamoku in s_Kamokus)
            {
                if (!IsOutput(condition, kamoku))
                {
                    continue;
                }
                Dictionary<int, BES6300> slips = new Dictionary<int, BES6300>();
                // An empty upper payment date becomes 99991231 through To. Slip number and
                // settlement date limits are not passed to the query; they are applied row by row
                // below.
                using (IDataReader reader = new PelrinixShiharaiTegataGateway().SelectMeisai(
                    (int)condition.CalcDateFrom, To(condition.CalcDateTo), 0, 99991231,
                    syubetsu, new List<short> { (short)kamoku }, condition.IsCalculateFurikaeDenpyo, true))
                {
                    while (reader.Read())
                    {
                        int denpyoNo = TableGateway.FromDBInt(reader, 0);
                        int seisanbi = TableGateway.FromDBInt(reader, 14);
                        // The settlement date filter applies when either bound is set, and then
                        // rows with no settlement date (0) are dropped.
                        bool anySeisanbi = condition.CalcSeisanDateFrom.IsEmpty() && condition.CalcSeisanDateTo.IsEmpty();
                        // A slip number bound of 0 is open. For example, CalcNoFrom 0 and CalcNoTo
                        // 500 keep slips up to 500.
                        if ((condition.CalcNoFrom != 0 && denpyoNo < condition.CalcNoFrom) || (condition.CalcNoTo != 0 && denpyoNo > condition.CalcNoTo)
                            || (!anySeisanbi && (seisanbi == 0 || seisanbi < (int)condition.CalcSeisanDateFrom || seisanbi > To(condition.CalcSeisanDateTo))))
                        {
                            continue;
                        }
                        BES6300 slip;
                        // The first row read for a slip creates the detail row and fixes its
                        // header fields, payee, department, person and payment type. Later rows of
                        // that slip only add amounts.
                        if (!slips.TryGetValue(denpyoNo, out slip))
                        {
                            slip = new BES6300()
                            {
                                DataKubun = BES6300.DataKubunType.Detail,
                                IsFirstRow = true,
                                HeaderId = denpyoNo,
                                DenpyoNo = denpyoNo,
                                Kamoku = kamoku,
                                Shiharaibi = new IntDate(TableGateway.FromDBInt(reader, 1)),
                                TaishoSeisanbi = seisanbi == 0 ? IntDate.Empty : new IntDate(seisanbi),
                                ShiharaisakiCode = TableGateway.FromDBString(reader, 2),
                                ShiharaisakiMei1 = TableGateway.FromDBString(reader, 8),
                                ShiharaisakiMei2 = TableGateway.FromDBString(reader, 9),
                            };
                            // The payee is stored as both ShiresakiCode and ShiharaisakiCode, so
                            // range and key items on either column resolve to the payee.
                            lines[slipOf(slip)] = new PelrinixKomokuRow()
                            {
                                ShiresakiCode = slip.ShiharaisakiCode, ShiresakiMei1 = slip.ShiharaisakiMei1, ShiresakiMei2 = slip.ShiharaisakiMei2,
                                ShiharaisakiCode = slip.ShiharaisakiCode, BumonCode = TableGateway.FromDBString(reader, 10), TantosyaCode = TableGateway.FromDBString(reader, 12),
                            };
                            types[slipOf(slip)] = TableGateway.FromDBShort(reader, 3);
                            slips.Add(denpyoNo, slip);
                            details.Add(slip);
                        }
                        PaymentType type = (PaymentType)TableGateway.FromDBShort(reader, 3);
                        // Only the first row's kind is kept as the detail kind.
                        if (slip.Syubetsu == BES6300.SyubetsuType.None)
                        {
                            slip.Syubetsu = ToSyubetsu(type);
                        }
                        IntDate kijitsu = new IntDate(TableGateway.FromDBInt(reader, 4));
                        decimal kingaku = reader.GetDecimal(5);
                        string number = TableGateway.FromDBString(reader, 6);
                        // With several bill or Densai rows in one slip, the due date and number of
                        // the last one read remain.
                        if (type == PaymentType.Tegata)
                        {
                            slip.TegataKijitsu = kijitsu;
                            slip.TegataNo = number;
                        }
                        else if (type == PaymentType.Densai)
                        {
                            slip.ShiharaiKijitsu = kijitsu;
                            slip.KirokuNo = number;
                        }
                        // The summary text comes from the first row that has a non-empty one.
                        if (string.IsNullOrEmpty(slip.Tekiyo))
                        {
                            slip.Tekiyo = TableGateway.FromDBString(reader, 7);
                        }
                        Add(slip, type, kingaku, condition);
                    }
                }
            }

            // Resolver ranges filter first, then ApplyCodes checks the slip's own account and
            // payment kind codes through keyOf's code element, and the department group filter
            // runs last.
            details = PelrinixHaniFilter.ApplyCodes(condition, komoku.ApplyRanges(condition, details, rowOf), own, (id, d) => keyOf(id, d)[0]);
            details = komoku.ApplyBumonGroup(details, rowOf, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            foreach (BES6300 detail in details)
            {
                // Key codes are set only on details that survived filtering.
                string[] key1 = keyOf(condition.Key1, detail), key2 = keyOf(condition.Key2, detail);
                detail.Key1Code = key1[0];
                detail.Key1Mei1 = key1[1];
                detail.Key2Code = key2[0];
                detail.Key2Mei1 = key2[1];
            }

            List<BES6300> rows = new List<BES6300>();
            // Every totals array keeps indexes 0 to 2 in s_Kamokus order and index 3 as the grand
            // total. Sum and AddTotals depend on that layout.
            BES6300[] kikan = NewTotals(BES6300.DataKubunType.TotalKaikake, BES6300.DataKubunType.TotalMiharai, BES6300.DataKubunType.TotalMaebarai, BES6300.DataKubunType.TotalGokei, null, null);
            // key 3 (the order within key 2): the payee first when it is 支払先, the settlement date when it is 対象精算日, then the payment date
            IOrderedEnumerable<BES6300> ordered = details.OrderBy(d => d.Key1Code ?? string.Empty, StringComparer.Ordinal).ThenBy(d => d.Key2Code ?? string.Empty, StringComparer.Ordinal);
            ordered = condition.Key3 == KomokuID.PelrinixShiharaiSyubetsu ? ordered.ThenBy(d => d.ShiharaisakiCode, StringComparer.Ordinal)
                : condition.Key3 == KomokuID.TaishoSeisanbi ? ordered.ThenBy(d => d.TaishoSeisanbi.IsEmpty() ? int.MaxValue : (int)d.TaishoSeisanbi) : ordered;
            bool hasKey1 = condition.Key1 != KomokuID.None && condition.Key1 != KomokuID.SyukeiNone;
            bool hasKey2 = condition.Key2 != KomokuID.None && condition.Key2 != KomokuID.SyukeiNone;
            // The final sort is key 1, key 2, the optional key 3, then payment date, slip number
            // and account. GroupBy keeps first-appearance order, so groups come out in key order
            // and details stay sorted inside them.
            foreach (var group in ordered.ThenBy(d => (int)d.Shiharaibi).ThenBy(d => d.DenpyoNo).ThenBy(d => d.Kamoku)
                .GroupBy(d => d.Key1Code ?? string.Empty))
            {
                BES6300 first = group.First();
                BES6300[] key1 = NewTotals(BES6300.DataKubunType.Key1Kaikake, BES6300.DataKubunType.Key1Miharai, BES6300.DataKubunType.Key1Maebarai, BES6300.DataKubunType.Key1Total, first.Key1Code, first.Key1Mei1);
                foreach (var key2Group in group.GroupBy(d => d.Key2Code ?? string.Empty))
                {
                    BES6300 head = key2Group.First();
                    // Key 2 totals start with only the key 1 code and name. The key 2 code and
                    // name are stamped on when they are emitted.
                    BES6300[] key2 = NewTotals(BES6300.DataKubunType.Key2Kaikake, BES6300.DataKubunType.Key2Miharai, BES6300.DataKubunType.Key2Maebarai, BES6300.DataKubunType.Key2Total, head.Key1Code, head.Key1Mei1);
                    if (hasKey2)
                    {
                        rows.Add(new BES6300() { DataKubun = BES6300.DataKubunType.OFFLINE, IsFirstRow = true, Key1Code = head.Key1Code, Key1Mei1 = head.Key1Mei1,
                            Key2Code = head.Key2Code, Key2Mei1 = head.Key2Mei1, Shiharaibi = IntDate.Empty, TaishoSeisanbi = IntDate.Empty });
                    }
                    foreach (BES6300 detail in key2Group)
                    {
                        rows.Add(detail);
                        // Each detail adds to its account's total and to the grand total at all
                        // three levels. For example, a Maebarai detail adds to index 2 and index 3
                        // of key2, key1 and kikan.
                        foreach (BES6300[] totals in new[] { key2, key1, kikan })
                        {
                            Sum(totals[Array.IndexOf(s_Kamokus, detail.Kamoku)], detail);
                            Sum(totals[3], detail);
                        }
                    }
                    if (hasKey2)
                    {
                        Array.ForEach(key2, total => { total.Key2Code = head.Key2Code; total.Key2Mei1 = head.Key2Mei1; });
                        AddTotals(rows, key2);
                    }
                }
                if (hasKey1)
                {
                    AddTotals(rows, key1);
                }
            }
            // The period total is emitted only when at least one detail exists.
            if (rows.Count > 0)
            {
                AddTotals(rows, kikan);
            }
            result.Target = rows;
            return result;
        }

        /// <summary>支払の種別（伝票の最初の行の種別が明細の種別です）</summary>
        private static BES6300.SyubetsuType ToSyubetsu(PaymentType type)
        {
            // Types not listed, such as FeeKoujo, map to Sonota.
            switch (type)
            {
                case PaymentType.Genkin: return BES6300.SyubetsuType.Genkin;
                case PaymentType.Kogite: return BES6300.SyubetsuType.Kogite;
                case PaymentType.Furikomi: return BES6300.SyubetsuType.Furikomi;
                case PaymentType.Tegata: return BES6300.SyubetsuType.Tegata;
                case PaymentType.Sosai: return BES6300.SyubetsuType.Sosai;
                case PaymentType.Nebiki: return BES6300.SyubetsuType.Nebiki;
                case PaymentType.Densai: return BES6300.SyubetsuType.Densai;
                default: return BES6300.SyubetsuType.Sonota;
            }
        }

        private static bool IsOutput(BES6300Condition condition, NSKamokuType kamoku)
        {
            // Any account that is neither Shiire nor ShiireIgai is checked against
            // IsOutputMaebarai.
            return kamoku == NSKamokuType.Shiire ? condition.IsOutputKaikake : kamoku == NSKamokuType.ShiireIgai ? condition.IsOutputMibarai : condition.IsOutputMaebarai;
        }

        /// <summary>金額を種別の欄（出力しない種別は選択外、手数料控除はその他）に足し、合計と支払額を足します。</summary>
        private static void Add(BES6300 row, PaymentType type, decimal kingaku, BES6300Condition condition)
        {
            // The fee deduction is filed under Sonota. Shiharaigaku always receives the full
            // amount, whichever column AddKingaku chooses.
            row.AddKingaku(type == PaymentType.FeeKoujo ? PaymentType.Sonota : type, kingaku, condition);
            row.Shiharaigaku += kingaku;
        }

        private static BES6300[] NewTotals(BES6300.DataKubunType kaikake, BES6300.DataKubunType miharai, BES6300.DataKubunType maebarai, BES6300.DataKubunType gokei, string code, string mei)
        {
            // The grand total row at index 3 gets Shiire as its account.
            return new[] { kaikake, miharai, maebarai, gokei }.Select((kubun, i) => new BES6300()
            {
                DataKubun = kubun,
                IsFirstRow = true,
                Syubetsu = BES6300.SyubetsuType.Syukei,
                Kamoku = i < 3 ? s_Kamokus[i] : NSKamokuType.Shiire,
                Key1Code = code,
                Key1Mei1 = mei,
                Shiharaibi = IntDate.Empty,
                TaishoSeisanbi = IntDate.Empty,
            }).ToArray();
        }

        private static void Sum(BES6300 total, BES6300 detail)
        {
            total.AddKinds(detail);
            total.Shiharaigaku += detail.Shiharaigaku;
            // HeaderId counts the details summed into this total. AddTotals reads it to skip empty
            // accounts.
            total.HeaderId++;
        }

        /// <summary>明細のある科目の計と、合計を付けます。</summary>
        private static void AddTotals(List<BES6300> rows, BES6300[] totals)
        {
            for (int i = 0; i < 3; i++)
            {
                // An account total with no details is left out. It is reset to 0 before output so
                // the emitted row does not show the count as a header id.
                if (totals[i].HeaderId > 0)
                {
                    totals[i].HeaderId = 0;
                    rows.Add(totals[i]);
                }
            }
            // The grand total row is always added, even when it holds no details.
            totals[3].HeaderId = 0;
            rows.Add(totals[3]);
        }

        private static int To(IntDate date)
        {
            // An empty upper bound becomes 99991231 so that it compares as open.
            return date.IsEmpty() ? 99991231 : (int)date;
        }
    }
}
