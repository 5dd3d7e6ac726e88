/*
 * Builds the journal summary table for a date range. It first picks a key function from Key1 and
 * loads the code names that go with it. Then it reads the sales journal and the payment journal,
 * keeping only entries whose key is not null. For each distinct key, in ordinal order, it emits a
 * debit row and the credit rows with their total if the key has sales. It also emits one payment
 * row for each of the three kamoku that has payments under that key. Per-rate and per-counterparty
 * sums come from ShiwakeZeiRitsuShukei.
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
    /// 仕訳集計表（期間の売上と入金の仕訳を、全社・部門グループ・担当部門・主担当部門ごとに集計した表）を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH7900 : ContextBoundObject
    {
        /// <summary>相手の区分：決済サービス</summary>
        private const short AiteKessai = 4;

        /// <summary>入金の科目（表の値の順：売掛金・仮受金・前受金）</summary>
        private static readonly NSKamokuType[] s_NyukinKamokus = new[] { NSKamokuType.Urikake, NSKamokuType.Kariuke, NSKamokuType.Maeuke };

        /// <summary>
        /// 期間の売上と入金の仕訳をキー１ごとに集計し、売上の借方（決済の方法ごとの金額と決済サービスの手数料）、貸方（税率ごとの
        /// 外税・内税の売上と消費税）とその計（調整額、非課税、税抜と消費税の合計）、科目（売掛金・仮受金・前受金）ごとの入金の行を返します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH7900CL>> CalculateOutput(BEH7900Condition condition)
        {
            BusinessEntityResult<List<BEH7900CL>> result = new BusinessEntityResult<List<BEH7900CL>>();
            // An empty from date becomes 0 and an empty to date becomes 99991231, so each open end
            // of the range covers everything.
            int from = condition.CalcDateFrom.IsEmpty() ? 0 : (int)condition.CalcDateFrom;
            int to = condition.CalcDateTo.IsEmpty() ? 99991231 : (int)condition.CalcDateTo;

            // キー１：仕訳の部門（担当部門・主担当部門）からキーのコードを決めます。対象外の仕訳は null です。
            Func<string, string, string> key;
            // Maps key code to display name. For the company-wide key it stays empty, so Key1Mei
            // comes out null.
            Dictionary<string, string> names = new Dictionary<string, string>();
            switch (condition.Key1)
            {
                case KomokuID.None:
                case KomokuID.Null:
                case KomokuID.KomokuIDNone:
                    // Every entry gets the empty code, so all entries add up into one group.
                    key = (bumon, syuBumon) => string.Empty;
                    break;
                case KomokuID.Tantobumon:
                case KomokuID.MainTantobumon:
                    bool main = condition.Key1 == KomokuID.MainTantobumon;
                    // For the main section the second argument (column 3) is used; otherwise the
                    // first (column 2). Example: range "100" to "199" keeps "150" as its own key
                    // and turns "200" into null, which drops the entry.
                    key = (bumon, syuBumon) => InRange(main ? syuBumon : bumon, condition.Hani1From, condition.Hani1To) ? (main ? syuBumon : bumon) : null;
                    using (IDataReader reader = PelrinixMasterGateway.Emsb().Select())
                    {
                        while (reader.Read())
                        {
                            // Names come from columns 0 and 1 of every record. A repeated code
                            // keeps the last name read.
                            names[TableGateway.FromDBString(reader, 0)] = TableGateway.FromDBString(reader, 1);
                        }
                    }
                    break;
                case KomokuID.BumonGroup:
                    string groupCode = null;
                    // Only the first record for BumonGroupId is read. Its column 1 is the group
                    // code and column 2 the name.
                    using (IDataReader reader = PelrinixMasterGateway.BumonGroup().Select(new KeyValuePair<string, object>("Id", condition.BumonGroupId)))
                    {
                        if (reader.Read())
                        {
                            groupCode = TableGateway.FromDBString(reader, 1);
                            names[groupCode] = TableGateway.FromDBString(reader, 2);
                        }
                    }
                    // With no group record, the method stops with error BCH79001 before reading
                    // any journal.
                    if (groupCode == null)
                    {
                        result.Status = BusinessStatus.Error;
                        result.SetErrorInfo("BCH79001", "部門グループが登録されていません。");
                        return result;
                    }
                    HashSet<string> members = new HashSet<string>();
                    using (IDataReader reader = new PelrinixMasterGateway("PelrinixBumonGroupBumon", new[] { "BumonGroupId", "BumonCode" }, new[] { "BumonGroupId", "BumonCode" })
                        .Select(new KeyValuePair<string, object>("BumonGroupId", condition.BumonGroupId)))
                    {
                        while (reader.Read())
                        {
                            members.Add(TableGateway.FromDBString(reader, 1));
                        }
                    }
                    // Only the first argument (column 2) is tested. Entries whose section belongs
                    // to the group all take the group code; all other entries get null and are
                    // dropped.
                    key = (bumon, syuBumon) => members.Contains(bumon) ? groupCode : null;
                    break;
                // Any other Key1 ends with error BCH79002 and an empty Target.
                default:
                    result.Status = BusinessStatus.Error;
                    result.SetErrorInfo("BCH79002", "仕訳集計表の分類項目は全社合計・部門グループ・担当部門・主担当部門のいずれかです。");
                    return result;
            }

            var uriage = new List<UriageLine>();
            using (IDataReader reader = PelrinixUriageNyukinShiwakeGateway.Uriage().SelectByHizuke(from, to))
            {
                while (reader.Read())
                {
                    // Columns 2 and 3 are passed as the section and the main section, in that
                    // order, to the chosen key function.
                    string code = key(TableGateway.FromDBString(reader, 2), TableGateway.FromDBString(reader, 3));
                    if (code == null)
                    {
                        continue;
                    }
                    uriage.Add(new UriageLine()
                    {
                        Key = code,
                        Aite = TableGateway.FromDBShort(reader, 4),
                        Zei = TableGateway.FromDBShort(reader, 5),
                        Ritsu = reader.GetDecimal(6),
                        Kingaku = reader.GetDecimal(7),
                        Zeigaku = reader.GetDecimal(8),
                        Chosei = reader.GetDecimal(9),
                        ZeiChosei = reader.GetDecimal(10),
                        Fee = reader.GetDecimal(11),
                        FeeZei = TableGateway.FromDBShort(reader, 12),
                        FeeRitsu = reader.GetDecimal(13),
                        FeeZeigaku = reader.GetDecimal(14),
                    });
                }
            }
            var nyukin = new List<Tuple<string, NSKamokuType, short, decimal>>();
            using (IDataReader reader = PelrinixUriageNyukinShiwakeGateway.Nyukin().SelectByHizuke(from, to))
            {
                while (reader.Read())
                {
                    string code = key(TableGateway.FromDBString(reader, 2), TableGateway.FromDBString(reader, 3));
                    short kamoku = TableGateway.FromDBShort(reader, 4);
                    // An entry is kept only if its key is not null and its kamoku code indexes
                    // s_NyukinKamokus.
                    if (code != null && kamoku >= 0 && kamoku < s_NyukinKamokus.Length)
                    {
                        nyukin.Add(Tuple.Create(code, s_NyukinKamokus[kamoku], TableGateway.FromDBShort(reader, 5), reader.GetDecimal(6)));
                    }
                }
            }

            List<BEH7900CL> rows = new List<BEH7900CL>();
            // Keys are gathered from both lists. A key with payments but no sales still gets
            // payment rows, just no debit or credit rows.
            foreach (string code in uriage.Select(u => u.Key).Concat(nyukin.Select(n => n.Item1)).Distinct().OrderBy(c => c, StringComparer.Ordinal))
            {
                string mei;
                // If the code has no name, mei stays null.
                names.TryGetValue(code, out mei);
                var lines = uriage.Where(u => u.Key == code).ToList();
                if (lines.Count > 0)
                {
                    rows.Add(CreateKarikata(lines, code, mei));
                    rows.AddRange(CreateKashikata(lines, code, mei));
                }
                foreach (NSKamokuType kamoku in s_NyukinKamokus)
                {
                    var payments = nyukin.Where(n => n.Item1 == code && n.Item2 == kamoku).ToList();
                    if (payments.Count > 0)
                    {
                        // Adds up the amounts (column 6) of one payment kind, read from column 5.
                        // Kinds 1 to 10 fill the columns below; entries of any other kind are kept
                        // but counted in no column.
                        Func<short, decimal> syubetsu = kubun => payments.Where(n => n.Item3 == kubun).Sum(n => n.Item4);
                        rows.Add(new BEH7900CL()
                        {
                            DataKubun = BEH7900CL.DataKubunType.Nyukin,
                            Kamoku = kamoku,
                            Key1Code = code,
                            Key1Mei = mei,
                            NyukinGenkin = syubetsu(1),
                            NyukinKogite = syubetsu(2),
                            NyukinFurikomi = syubetsu(3),
                            NyukinTegata = syubetsu(4),
                            NyukinSosai = syubetsu(5),
                            NyukinNebiki = syubetsu(6),
                            NyukinSonota = syubetsu(7),
                            NyukinDensai = syubetsu(8),
                            Kariuke = syubetsu(9),
                            Maeuke = syubetsu(10),
                        });
                    }
                }
            }
            result.Target = rows;
            return result;
        }

        /// <summary>コードが範囲（空はその側に限りなし）に入るなら true</summary>
        private static bool InRange(string code, string from, string to)
        {
            // Both ends compare ordinally. Example: from "100" and to "199" accept "150" but
            // reject "2" and "1000", since "1000" sorts after "199".
            return (string.IsNullOrEmpty(from) || string.CompareOrdinal(code, from) >= 0) && (string.IsNullOrEmpty(to) || string.CompareOrdinal(code, to) <= 0);
        }

        /// <summary>借方：決済の方法ごとの受け取るべき額（外税は消費税を足し、調整額を含めます）と、決済サービスの手数料の行です。</summary>
        private static BEH7900CL CreateKarikata(List<UriageLine> lines, string code, string mei)
        {
            // SumAite with counterparty codes 0 to 3 fills the receivable, cash, card and other
            // columns from the same lines.
            BEH7900CL row = new BEH7900CL()
            {
                DataKubun = BEH7900CL.DataKubunType.Karikata,
                Kamoku = NSKamokuType.Urikake,
                Key1Code = code,
                Key1Mei = mei,
                Urikakekin = ShiwakeZeiRitsuShukei.SumAite(lines, 0),
                Genkin = ShiwakeZeiRitsuShukei.SumAite(lines, 1),
                Card = ShiwakeZeiRitsuShukei.SumAite(lines, 2),
                Sonota = ShiwakeZeiRitsuShukei.SumAite(lines, 3),
            };
            var kessai = lines.Where(u => u.Aite == AiteKessai).ToList();
            // Only settlement lines with a nonzero fee count. They are grouped by fee tax kind and
            // rate, ordered by tax kind and then by rate from high to low. Example: two
            // outside-tax 10% lines with fee 100 and tax 10 each make one entry with fee 200 and
            // outside tax 20. A non-taxable group's rate is shown as 0.
            row.UriageKessaiInfoList.AddRange(kessai.Where(u => u.Fee != 0m).GroupBy(u => new { u.FeeZei, u.FeeRitsu })
                .OrderBy(g => g.Key.FeeZei).ThenByDescending(g => g.Key.FeeRitsu)
                .Select(g => new BEH7900KessaiInfo()
                {
                    FeeZeiType = g.Key.FeeZei == ShiwakeZeiLine.Sotozei ? BEH7900KessaiInfo.ZeiType.Soto : g.Key.FeeZei == ShiwakeZeiLine.Uchizei ? BEH7900KessaiInfo.ZeiType.Uchi : BEH7900KessaiInfo.ZeiType.NoZei,
                    FeeZeiRitsu = g.Key.FeeZei == ShiwakeZeiLine.Hikazei ? 0m : g.Key.FeeRitsu,
                    Fee = g.Sum(u => u.Fee),
                    FeeSotoZeigaku = g.Key.FeeZei == ShiwakeZeiLine.Sotozei ? g.Sum(u => u.FeeZeigaku) : 0m,
                    FeeUchiZeigaku = g.Key.FeeZei == ShiwakeZeiLine.Uchizei ? g.Sum(u => u.FeeZeigaku) : 0m,
                }));
            // These sums come from the fee entries just built, so they cover only lines with a
            // nonzero fee.
            row.UriageKessaiSotoZeiGokei = row.UriageKessaiInfoList.Sum(k => k.FeeSotoZeigaku);
            row.UriageKessaiUchiZeiGokei = row.UriageKessaiInfoList.Sum(k => k.FeeUchiZeigaku);
            // 決済サービスからの入金額は、手数料（外税ならその消費税も）を引いた額です。
            row.Kessai = kessai.Sum(u => u.AiteKingaku) - row.UriageKessaiInfoList.Sum(k => k.Fee) - row.UriageKessaiSotoZeiGokei;
            // Gokei adds every line's amount, settlement lines included, before any fee is taken
            // off.
            row.Gokei = lines.Sum(u => u.AiteKingaku);
            return row;
        }

        /// <summary>貸方：税率ごとの明細（最初の明細が見出しを兼ねます）と、その計の行です。</summary>
        private static IEnumerable<BEH7900CL> CreateKashikata(List<UriageLine> lines, string code, string mei)
        {
            // The factory is used for each detail row the helper makes, so every row carries the
            // credit kind, kamoku, code and name.
            List<BEH7900CL> kashikata = ShiwakeZeiRitsuShukei.CreateMeisai(lines,
                () => new BEH7900CL() { DataKubun = BEH7900CL.DataKubunType.Kashikata, Kamoku = NSKamokuType.Urikake, Key1Code = code, Key1Mei = mei });
            // FillTotal gets the lines, the detail rows and a prepared total row, and returns the
            // total row. That row is appended after the details.
            BEH7900CL total = ShiwakeZeiRitsuShukei.FillTotal(lines, kashikata,
                new BEH7900CL() { DataKubun = BEH7900CL.DataKubunType.KashikataLine, Kamoku = NSKamokuType.Urikake, Key1Code = code, Key1Mei = mei });
            kashikata.Add(total);
            return kashikata;
        }

        /// <summary>売上の仕訳の１行（キーと手数料・その税、ほかは仕訳集計表の仕訳の１行）</summary>
        private sealed class UriageLine : ShiwakeZeiLine
        {
            /// <summary>
            /// The key code from the key function. The other four fields come from columns 11 to 14
            /// of the sales journal.
            /// </summary>
            public string Key;
            public decimal Fee;
            public short FeeZei;
            public decimal FeeRitsu;
            public decimal FeeZeigaku;
        }
    }
}
