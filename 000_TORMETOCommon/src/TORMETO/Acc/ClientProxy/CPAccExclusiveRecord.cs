/*
 * Forwards lock, lock-check and unlock requests to BCExclusiveRecord through CPInProcess.Call,
 * which also receives the caller's id. A new component object is made for every call, so Lock,
 * IsLocking and Unlock share no state in this proxy. The only thing they have in common is the
 * BEExclusiveRecord the caller passes in.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// 会計の排他制御（排他制御レコード）をプロセス内で呼び出します。
    /// </summary>
    public class CPAccExclusiveRecord
    {
        /// <summary>ロックを取ります（取れたかは結果の IsLocked）。</summary>
        public virtual BIExclusiveRecordResult Lock(string callerId, BEExclusiveRecord exclusiveRecord)
        {
            return CPInProcess.Call(callerId, () => new BCExclusiveRecord().Lock(exclusiveRecord));
        }

        /// <summary>ロックがまだ掛かっているか（BusinessValue）を返します。</summary>
        public virtual BusinessBoolResult IsLocking(string callerId, BEExclusiveRecord exclusiveRecord)
        {
            return CPInProcess.Call(callerId, () => new BCExclusiveRecord().IsLocking(exclusiveRecord));
        }

        /// <summary>ロックを外します。</summary>
        public virtual BusinessResult Unlock(string callerId, BEExclusiveRecord exclusiveRecord)
        {
            return CPInProcess.Call(callerId, () => new BCExclusiveRecord().Unlock(exclusiveRecord));
        }
    }
}
