/*
 * Provides find, get, create, modify and erase for fee classes. Each call builds a new BCFeeClass
 * and runs it inside CPInProcess.Call, with the callerId context set only for that call.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [手数料区分] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPFeeClass
    {
        /// <summary>条件に合う手数料区分を取得します。</summary>
        public virtual BusinessEntityResult<List<BEFeeClass>> Find(string callerId, BEFeeClassCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCFeeClass().Find(condition));
        }

        /// <summary>ID の手数料区分を取得します（withLock ならロックも取ります）。</summary>
        public virtual BusinessEntityWithLockResult<BEFeeClass> Get(string callerId, int id, bool withLock)
        {
            // The with-lock result type is returned whether withLock is true or false, and the
            // flag only goes to the component.
            return CPInProcess.Call(callerId, () => new BCFeeClass().Get(id, withLock));
        }

        /// <summary>手数料区分を登録します。</summary>
        public virtual BusinessEntityResult<BEFeeClass> Create(string callerId, BEFeeClass entity)
        {
            return CPInProcess.Call(callerId, () => new BCFeeClass().Create(entity));
        }

        /// <summary>手数料区分を変更します。</summary>
        public virtual BusinessEntityResult<BEFeeClass> Modify(string callerId, BEFeeClass entity)
        {
            // No lock or version check happens in this proxy; the entity goes straight to the
            // component.
            return CPInProcess.Call(callerId, () => new BCFeeClass().Modify(entity));
        }

        /// <summary>手数料区分を削除します。</summary>
        public virtual BusinessResult Erase(string callerId, BEFeeClass entity)
        {
            // Erase returns a plain BusinessResult with no entity.
            return CPInProcess.Call(callerId, () => new BCFeeClass().Erase(entity));
        }
    }
}
