/*
 * Builds bank transfer lists and request forms for one transfer date. ReadFurikomi reads one row
 * per payee transfer and shares a single header object per trimmed company account code. It then
 * optionally refers the payee bank master, prices fees for transfers with a positive amount, and
 * marks rows that lack bank details. CalculateOutput groups these by account and emits screen or
 * print rows. Each account gets a total; request forms also get a total per sheet of 15 transfers.
 * A grand total is added except on request forms. ReadOutput returns the raw transfers for a
 * single company account.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 振込一覧表・振込依頼書を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS6700 : ContextBoundObject
    {
        /// <summary>登録内容に不備がある振込のチェック欄の印</summary>
        internal const string ErrorMark = "＊";

        /// <summary>振込依頼書の１枚の振込の件数</summary>
        internal const int RowsPerSheet = 15;

        /// <summary>
        /// 振込日が支払日の支払のうち振込のある支払先を、支払先ごとの振込にして、会社口座ごとに返します。
        /// 画面用（isOutput が false）は会社口座の見出し（Kozaheader）、振込の２段（Shitei・Furikomiten）、会社口座の計（Kei）、最後に総合計（Rokkei）の順、
        /// 印刷用は会社口座の見出し（FurikomiList）、振込１行（FurikomiMeisai）、振込依頼書なら 15 件ごとの計（Gokeikensu）、会社口座の計（MeisaiGoukei）、最後に総合計（Syukei。振込依頼書にはありません）です。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES6700>> CalculateOutput(BES6700Condition condition, bool isOutput)
        {
            var result = new BusinessEntityResult<List<BES6700>>();
            var rows = new List<BES6700>();
            var total = new BES6700() { DataKubun = BES6700.DataKubunType.Syukei };
            // Per-sheet totals are built only when printing the request form style.
            bool iraisyo = isOutput && condition.OutputYoshiki == BES6700.OutputYoshikiType.FurikomiIraisyo;
            // Transfers of an account share the header instance made in ReadFurikomi. GroupBy
            // keeps the reader's order, so accounts and transfers appear as the gateway returned
            // them.
            foreach (var koza in this.ReadFurikomi(condition, condition.KaisyaKozaCodeFrom, condition.KaisyaKozaCodeTo).GroupBy(row => row.Header.KaisyaKozaCode))
            {
                // The shared header object itself goes into the output, not a copy.
                BES6700 header = koza.First().Header;
                rows.Add(header);
                var kozaTotal = NewTotal(BES6700.DataKubunType.Kei, header);
                // KeiCount on a sheet total is its sheet number, starting at 1 for each account.
                var page = NewTotal(BES6700.DataKubunType.Gokeikensu, header);
                page.KeiCount = 1;
                foreach (var transfer in koza)
                {
                    if (isOutput)
                    {
                        // Print rows are clones stamped with the current sheet number; outside the
                        // request form, the sheet never advances, so every row gets 1.
                        BES6700 detail = (BES6700)transfer.Detail.Clone();
                        detail.KeiCount = page.KeiCount;
                        rows.Add(detail);
                    }
                    else
                    {
                        // The screen shows each transfer on two lines, so two clones differ only
                        // in DataKubun.
                        BES6700 first = (BES6700)transfer.Detail.Clone();
                        first.DataKubun = BES6700.DataKubunType.Shitei;
                        BES6700 second = (BES6700)transfer.Detail.Clone();
                        second.DataKubun = BES6700.DataKubunType.Furikomiten;
                        rows.Add(first);
                        rows.Add(second);
                    }
                    // The account total adds the original detail, whose FurikomiMeisai kind counts
                    // as one transfer.
                    Add(kozaTotal, transfer.Detail);
                    if (iraisyo)
                    {
                        Add(page, transfer.Detail);
                        // On the 15th transfer, the sheet total is emitted and a new sheet 2
                        // starts, so the 16th row gets KeiCount 2. With exactly 15, the new sheet
                        // stays empty and is not emitted below.
                        if (page.Kensu == RowsPerSheet)
                        {
                            rows.Add(page);
                            int next = page.KeiCount + 1;
                            page = NewTotal(BES6700.DataKubunType.Gokeikensu, header);
                            page.KeiCount = next;
                        }
                    }
                }
                if (iraisyo && page.Kensu > 0)
                {
                    rows.Add(page);
                }
                // For request forms, this records how many sheets the account used. For example,
                // 31 transfers make sheets of 15, 15 and 1, giving 3. Sheets are counted by
                // account id over all rows so far.
                kozaTotal.KeiCount = iraisyo ? rows.Count(r => r.DataKubun == BES6700.DataKubunType.Gokeikensu && r.KaisyaKozaId == header.KaisyaKozaId) : 0;
                rows.Add(kozaTotal);
                // kozaTotal is a Kei row, so Add adds its Kensu rather than counting it as 1.
                Add(total, kozaTotal);
            }
            // 振込依頼書は会社口座ごとの依頼書で終わります（会社口座の計が最後の行。総合計の用紙はありません）。
            if (rows.Count > 0 && !iraisyo)
            {
                rows.Add(total);
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// 振込データにする、会社口座（bankAccountInfo の法人口座）の振込（支払先ごとに１行）を返します。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES6700>> ReadOutput(BES6700Condition condition, BEBankAccountInformation bankAccountInfo)
        {
            var result = new BusinessEntityResult<List<BES6700>>();
            // A missing account info, bank account or code gives the error below; the code is used
            // as both ends of the account range.
            string code = bankAccountInfo == null || bankAccountInfo.BankAccount == null ? null : bankAccountInfo.BankAccount.Code;
            if (string.IsNullOrEmpty(code))
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCS67001", "会社口座が指定されていません。");
                return result;
            }
            result.Target = this.ReadFurikomi(condition, code, code).Select(transfer => transfer.Detail).ToList();
            return result;
        }

        /// <summary>計の行を作ります。</summary>
        private static BES6700 NewTotal(BES6700.DataKubunType kind, BES6700 header)
        {
            // Totals copy the account identity and consignor fields from the header, so each total
            // row shows which account it belongs to.
            return new BES6700()
            {
                DataKubun = kind,
                KaisyaKozaId = header.KaisyaKozaId,
                KaisyaKozaCode = header.KaisyaKozaCode,
                ItakuBango = header.ItakuBango,
                ItakusyaMei = header.ItakusyaMei,
                ItakusyaMeiKana = header.ItakusyaMeiKana,
            };
        }

        /// <summary>計に振込（または計）の金額と件数を足します。</summary>
        private static void Add(BES6700 total, BES6700 row)
        {
            total.FurikomiKingaku += row.FurikomiKingaku;
            total.SenpoFutan += row.SenpoFutan;
            total.TohoFutan += row.TohoFutan;
            total.Gokei += row.Gokei;
            total.Furikomi += row.Furikomi;
            total.Sonota += row.Sonota;
            // Detail rows (None or FurikomiMeisai) count as one transfer; any other row adds its
            // own Kensu. For example, adding a Kei with Kensu 3 adds 3.
            total.Kensu += row.DataKubun == BES6700.DataKubunType.None || row.DataKubun == BES6700.DataKubunType.FurikomiMeisai ? 1 : row.Kensu;
        }

        /// <summary>振込（会社口座の見出しと振込の行の組）を読みます。</summary>
        private List<Transfer> ReadFurikomi(BES6700Condition condition, string kozaFrom, string kozaTo)
        {
            var transfers = new List<Transfer>();
            var headers = new Dictionary<string, BES6700>();
            // The two payment types and the transfer date select the payments; the last argument
            // asks for bank order when that sort is chosen.
            using (IDataReader reader = new PelrinixShiresakiFurikomiGateway().SelectFurikomi((int)condition.Furikomibi, (short)PaymentType.Furikomi, (short)PaymentType.FeeKoujo,
                kozaFrom, kozaTo, condition.OutputSort == BES6700.OutputSortType.KinyukikanJun))
            {
                while (reader.Read())
                {
                    // The trimmed account code is both the dictionary key and the later grouping
                    // key, so codes differing only in trailing spaces merge.
                    string kozaCode = TableGateway.FromDBString(reader, 5).TrimEnd();
                    BES6700 header;
                    // Only the first row of each account builds the header, from the company
                    // account columns 18 to 30.
                    if (!headers.TryGetValue(kozaCode, out header))
                    {
                        DepositType kozaKind = (DepositType)TableGateway.FromDBShort(reader, 26);
                        header = new BES6700()
                        {
                            DataKubun = BES6700.DataKubunType.Kozaheader,
                            KaisyaKozaId = TableGateway.FromDBInt(reader, 18),
                            KaisyaKozaCode = kozaCode,
                            FurikomisakiMei = TableGateway.FromDBString(reader, 19),
                            KinyukikanCode = TableGateway.FromDBString(reader, 20).TrimEnd(),
                            KinyukikanMei = TableGateway.FromDBString(reader, 21),
                            KinyukikanKana = TableGateway.FromDBString(reader, 22),
                            MiseBango = TableGateway.FromDBString(reader, 23).TrimEnd(),
                            ShitenMei = TableGateway.FromDBString(reader, 24),
                            ShitenKana = TableGateway.FromDBString(reader, 25),
                            YokinSyumoku = kozaKind,
                            YokinSyumokuMei = kozaKind.GetEnumFieldText() ?? string.Empty,
                            KozaBango = TableGateway.FromDBString(reader, 27).TrimEnd(),
                            ItakuBango = TableGateway.FromDBString(reader, 28).TrimEnd(),
                            ItakusyaMei = TableGateway.FromDBString(reader, 29),
                            ItakusyaMeiKana = TableGateway.FromDBString(reader, 30),
                        };
                        headers.Add(kozaCode, header);
                    }
                    // A null deposit type defaults to ordinary. A null remittance method defaults
                    // to There, and the own-burden flag is true only when the column is 1.
                    DepositType kind = reader.IsDBNull(12) ? DepositType.DepositType_Ordinary : (DepositType)TableGateway.FromDBShort(reader, 12);
                    // Null amounts become 0 so the arithmetic below never sees DBNull.
                    decimal gokei = reader.IsDBNull(1) ? 0m : reader.GetDecimal(1);
                    decimal furikomi = reader.IsDBNull(2) ? 0m : reader.GetDecimal(2);
                    decimal senpo = reader.IsDBNull(3) ? 0m : reader.GetDecimal(3);
                    // Sonota is the remainder of the total: 100000 total, 99000 transfer and 660
                    // deducted fee leave 340. FurikomiKingaku starts equal to Furikomi.
                    var detail = new BES6700()
                    {
                        DataKubun = BES6700.DataKubunType.FurikomiMeisai,
                        KaisyaKozaId = header.KaisyaKozaId,
                        KaisyaKozaCode = kozaCode,
                        ItakuBango = header.ItakuBango,
                        ItakusyaMei = header.ItakusyaMei,
                        ItakusyaMeiKana = header.ItakusyaMeiKana,
                        ShiharaisakiCode = TableGateway.FromDBString(reader, 0).TrimEnd(),
                        FurikomisakiMei = TableGateway.FromDBString(reader, 4),
                        KinyukikanCode = TableGateway.FromDBString(reader, 6).TrimEnd(),
                        KinyukikanMei = TableGateway.FromDBString(reader, 7),
                        KinyukikanKana = TableGateway.FromDBString(reader, 8),
                        MiseBango = TableGateway.FromDBString(reader, 9).TrimEnd(),
                        ShitenMei = TableGateway.FromDBString(reader, 10),
                        ShitenKana = TableGateway.FromDBString(reader, 11),
                        YokinSyumoku = kind,
                        YokinSyumokuMei = kind.GetEnumFieldText() ?? string.Empty,
                        KozaBango = TableGateway.FromDBString(reader, 13).TrimEnd(),
                        ShiharaisakiKana = TableGateway.FromDBString(reader, 14),
                        SokinHoho = reader.IsDBNull(15) ? RemittanceType.RemittanceType_There : (RemittanceType)TableGateway.FromDBShort(reader, 15),
                        ShiharaisakiHojinBango = TableGateway.FromDBString(reader, 16).TrimEnd(),
                        IsTohoFutan = !reader.IsDBNull(17) && TableGateway.FromDBShort(reader, 17) == 1,
                        Gokei = gokei,
                        Furikomi = furikomi,
                        SenpoFutan = senpo,
                        FurikomiKingaku = furikomi,
                        Sonota = gokei - furikomi - senpo,
                    };
                    transfers.Add(new Transfer() { Header = header, Detail = detail });
                }
            }
            // This runs before the fee lookup and the completeness check, both of which read the
            // detail's bank, branch, account and kana fields.
            if (condition.IsMasterSansyo)
            {
                PayeeBankMaster.ReferNames(transfers.Select(transfer => transfer.Detail));
            }
            // Transfers with a zero or negative amount are not priced.
            this.SetFees(transfers.Select(transfer => transfer.Detail).Where(detail => detail.Furikomi > 0).ToList());
            foreach (var transfer in transfers)
            {
                BES6700 detail = transfer.Detail;
                // A row missing its bank code, branch number, account number or payee kana is
                // marked for the check column.
                if (string.IsNullOrEmpty(detail.KinyukikanCode) || string.IsNullOrEmpty(detail.MiseBango) || string.IsNullOrEmpty(detail.KozaBango)
                    || string.IsNullOrEmpty(detail.ShiharaisakiKana))
                {
                    detail.CheckMark = ErrorMark;
                }
            }
            return transfers;
        }

        /// <summary>
        /// 振込の手数料を、会社口座（法人口座）の手数料の段階と送金方法（電信・文書）、振込先の銀行・支店との関係で計算します
        /// （会計の振込依頼書と同じ BEBankTransferRequestForm.CalcFee の計算です）。当方負担の振込は TohoFutan に、
        /// 先方負担の振込は、支払で差し引いた手数料（SenpoFutan）が計算した手数料と違えば IsTesuryoSagaku を true にします。
        /// 会社口座または振込先の支店が銀行マスターにない振込は計算しません。
        /// </summary>
        private void SetFees(List<BES6700> details)
        {
            // Returning here avoids loading the account, bank and branch masters.
            if (details.Count == 0)
            {
                return;
            }
            // All company accounts, banks and branches are loaded on each call and matched in
            // memory.
            List<BEBankAccount> accounts = new TORMETO.Acc.BusinessComponent.BCXBankAccount().Find(new BEBankAccountCondition()).Target.Select(account => account.BankAccount).ToList();
            List<BEBank> banks = new TORMETO.Acc.BusinessComponent.BCBank().FindBank(new BEBankCondition()).Target;
            List<BEBankBranch> branches = new TORMETO.Acc.BusinessComponent.BCBank().FindBankBranch(new BEBankBranchCondition()).Target;
            var masters = new List<BEBankTransfer>();
            var forms = new Dictionary<BES6700, BEBankTransferRequestForm>();
            foreach (BES6700 detail in details)
            {
                // Master codes are trimmed to match the trimmed detail codes; the first match
                // wins.
                BEBankAccount account = accounts.FirstOrDefault(a => (a.Code ?? string.Empty).TrimEnd() == detail.KaisyaKozaCode);
                BEBank bank = banks.FirstOrDefault(b => (b.Code ?? string.Empty).TrimEnd() == detail.KinyukikanCode);
                // The branch is looked up only under the matched bank, because branch numbers
                // repeat across banks.
                BEBankBranch branch = bank == null ? null : branches.FirstOrDefault(br => br.BankId == bank.Id && (br.Code ?? string.Empty).TrimEnd() == detail.MiseBango);
                // Unmatched transfers keep TohoFutan at 0 and IsTesuryoSagaku unchanged.
                if (account == null || branch == null)
                {
                    continue;
                }
                // Ids run from 1 so that each form points to its own transfer master; only
                // RemittanceType_Instead maps to mail, and every other value maps to cable.
                var master = new BEBankTransfer()
                {
                    Id = masters.Count + 1,
                    BankAccountId = account.Id,
                    BankBranchId = branch.Id,
                    TransferMode = detail.SokinHoho == RemittanceType.RemittanceType_Instead ? TransferMode.Mail : TransferMode.Cable,
                    BurdenMode = detail.IsTohoFutan ? BurdenMode.Self : BurdenMode.Partner,
                };
                masters.Add(master);
                // For partner burden, the fee is computed on the amount before deduction: 99000 +
                // 660 = 99660.
                forms.Add(detail, new BEBankTransferRequestForm() { BankTransferId = master.Id, UnadjustedMoney = detail.IsTohoFutan ? detail.Furikomi : detail.Furikomi + detail.SenpoFutan });
            }
            if (forms.Count == 0)
            {
                return;
            }
            // All masters are passed together with the bank fee groups; the auxiliary list is
            // empty.
            BEBankTransferRequestForm.CalcFee(forms.Values.ToList(), masters, banks, branches, accounts, new List<BEHojo>(),
                new TORMETO.Acc.DataAccess.DABankFeeGroup().Select(new BEBankFeeGroupCondition()));
            foreach (var pair in forms)
            {
                if (pair.Key.IsTohoFutan)
                {
                    // A null own-burden fee counts as 0.
                    pair.Key.TohoFutan = pair.Value.SelfPayFee ?? 0m;
                }
                else
                {
                    // A computed 660 against a deducted 440 sets the difference flag; a null
                    // computed fee is compared as 0.
                    pair.Key.IsTesuryoSagaku = (pair.Value.PartnerPayFee ?? 0m) != pair.Key.SenpoFutan;
                }
            }
        }

        /// <summary>振込１件（会社口座の見出しと振込の行）</summary>
        private class Transfer
        {
            /// <summary>
            /// Header is shared by every transfer of the same account; Detail belongs to this
            /// transfer only.
            /// </summary>
            public BES6700 Header { get; set; }

            public BES6700 Detail { get; set; }
        }
    }
}
