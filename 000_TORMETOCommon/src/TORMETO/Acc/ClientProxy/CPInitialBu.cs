/*
 * Reads and saves initial input departments through a new BCInitialBu for each call inside
 * CPInProcess.Call. That helper sets the callerId context only for that call.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [入力初期部門] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPInitialBu
    {
        /// <summary>条件に合う入力初期部門を返します。</summary>
        public virtual BusinessEntityResult<List<BEInitialBu>> Find(string callerId, BEInitialBuCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCInitialBu().Find(condition));
        }
    

        /// <summary>ユーザーの入力初期部門を取得します。forUpdate ならロックします。</summary>
        public virtual BusinessEntityWithLockResult<List<BEInitialBu>> Get(string callerId, int areaUserId, bool forUpdate)
        {
            // Returns a list, not a single entity, for one areaUserId. The list comes wrapped in
            // the with-lock result type whatever forUpdate is.
            return CPInProcess.Call(callerId, () => new BCInitialBu().Get(areaUserId, forUpdate));
        }

        /// <summary>入力初期部門を登録します。</summary>
        public virtual BusinessEntityResult<BEInitialBu> Modify(string callerId, BEInitialBu initialBu)
        {
            // Takes and returns a single BEInitialBu, while Get returns a list.
            return CPInProcess.Call(callerId, () => new BCInitialBu().Modify(initialBu));
        }
}
}
