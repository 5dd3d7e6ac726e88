/*
 * Looks up banks and bank branches for a caller-supplied condition. Each method opens a data
 * session if none is open and returns the data access's Select result as the target.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [銀行]・[銀行支店] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCBank : BusinessComponentBase
    {
        /// <summary>条件に合う銀行を返します。</summary>
        public virtual BusinessEntityResult<List<BEBank>> FindBank(BEBankCondition condition)
        {
            var result = new BusinessEntityResult<List<BEBank>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Read-only: the condition goes to DABank.Select unchanged, and no error is set for an
            // empty result.
            result.Target = new DABank().Select(condition);
            return result;
        }

        /// <summary>条件に合う銀行支店を返します。</summary>
        public virtual BusinessEntityResult<List<BEBankBranch>> FindBankBranch(BEBankBranchCondition condition)
        {
            var result = new BusinessEntityResult<List<BEBankBranch>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Same read-only pattern with DABankBranch.
            result.Target = new DABankBranch().Select(condition);
            return result;
        }
    }
}
