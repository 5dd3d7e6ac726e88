using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 支払先の口座の金融機関・支店を、銀行マスター（[銀行]・[銀行支店]）から引きます（振込一覧表・発生記録請求一覧表）。
    /// </summary>
    internal static class PayeeBankMaster
    {
        /// <summary>
        /// 金融機関コードのある行ごとに、銀行マスターの金融機関と（店番号の）支店を apply に渡します。金融機関がマスターになければ渡しません。支店がなければ null です。
        /// </summary>
        /// <param name="rows">支払先の行</param>
        /// <param name="bankCode">行の金融機関コード</param>
        /// <param name="branchCode">行の店番号</param>
        /// <param name="apply">金融機関・支店を行に写す処理</param>
        internal static void Refer<T>(IEnumerable<T> rows, Func<T, string> bankCode, Func<T, string> branchCode, Action<T, BEBank, BEBankBranch> apply)
        {
            var banks = new Dictionary<string, BEBank>();
            foreach (T row in rows.Where(r => !string.IsNullOrEmpty(bankCode(r))))
            {
                BEBank bank;
                if (!banks.TryGetValue(bankCode(row), out bank))
                {
                    bank = new TORMETO.Acc.BusinessComponent.BCBank().FindBank(new BEBankCondition() { Code = bankCode(row), CodeOperator = WhereQueryOperator.Equals })
                        .Target.FirstOrDefault();
                    banks.Add(bankCode(row), bank);
                }
                if (bank == null)
                {
                    continue;
                }
                BEBankBranch branch = new TORMETO.Acc.BusinessComponent.BCBank().FindBankBranch(new BEBankBranchCondition()
                {
                    BankId = bank.Id,
                    BankIdOperator = WhereQueryOperator.Equals,
                    Code = branchCode(row),
                    CodeOperator = WhereQueryOperator.Equals,
                }).Target.FirstOrDefault();
                apply(row, bank, branch);
            }
        }
    }
}
