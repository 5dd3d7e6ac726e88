/*
 * Looks up banks and bank branches through one BCBank type, making a new instance for each call
 * via CPInProcess.Call. The two searches take separate condition types and return separate entity
 * lists.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [銀行]・[銀行支店] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPBank
    {
        /// <summary>条件に合う銀行を取得します。</summary>
        public virtual BusinessEntityResult<List<BEBank>> FindBank(string callerId, BEBankCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCBank().FindBank(condition));
        }

        /// <summary>条件に合う銀行支店を取得します。</summary>
        public virtual BusinessEntityResult<List<BEBankBranch>> FindBankBranch(string callerId, BEBankBranchCondition condition)
        {
            // Branches are searched with their own condition type. Nothing here ties the result to
            // a bank returned by FindBank.
            return CPInProcess.Call(callerId, () => new BCBank().FindBankBranch(condition));
        }
    }
}
