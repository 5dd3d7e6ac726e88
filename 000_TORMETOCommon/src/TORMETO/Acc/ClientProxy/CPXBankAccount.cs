/*
 * Proxy for corporate bank accounts with their linked accounts. Find and SyncCache each create a
 * new BCXBankAccount and run one call under CPInProcess.Call with the caller id. Find takes a
 * BEBankAccountCondition, while its result holds BEXBankAccount items.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// 法人口座とその関連科目のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPXBankAccount
    {
        /// <summary>条件に合う法人口座（関連科目付き）を取得します。</summary>
        public virtual BusinessEntityResult<List<BEXBankAccount>> Find(string callerId, BEBankAccountCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCXBankAccount().Find(condition));
        }

        /// <summary>ローカル キャッシュを同期します。</summary>
        public virtual BusinessIntResult SyncCache(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCXBankAccount().SyncCache());
        }
    }
}
