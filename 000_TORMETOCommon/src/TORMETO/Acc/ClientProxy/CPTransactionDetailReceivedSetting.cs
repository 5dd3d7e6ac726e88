/*
 * Reads and updates the single received-transaction-detail setting. Get takes no id, only whether
 * to lock. Both calls run a new BCTransactionDetailReceivedSetting inside CPInProcess.Call with
 * the caller id.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [取引明細受入設定] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPTransactionDetailReceivedSetting
    {
        /// <summary>取引明細受入設定を取得します（withLock ならロックも取ります）。</summary>
        public virtual BusinessEntityWithLockResult<BETransactionDetailReceivedSetting> Get(string callerId, bool withLock)
        {
            return CPInProcess.Call(callerId, () => new BCTransactionDetailReceivedSetting().Get(withLock));
        }

        /// <summary>取引明細受入設定を変更します。</summary>
        public virtual BusinessEntityResult<BETransactionDetailReceivedSetting> Modify(string callerId, BETransactionDetailReceivedSetting entity)
        {
            return CPInProcess.Call(callerId, () => new BCTransactionDetailReceivedSetting().Modify(entity));
        }
    }
}
