/*
 * Forwards journal slip operations to BCJournal, one new component per call, each wrapped in
 * CPInProcess.Call with the caller id. The lambda is passed unevaluated, so the component is built
 * only when CPInProcess.Call invokes the delegate. The one asynchronous pair starts the
 * synchronous GetInputUserList through CPInProcess.BeginCall. It reads that method's typed result
 * back through CPInProcess.EndCall, using the IAsyncResult that the Begin call returned.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [仕訳] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPJournal
    {
        /// <summary>伝票を登録します。</summary>
        public virtual BusinessEntityResult<BEInputSlip> Create(string callerId, BEInputSlip slip)
        {
            return CPInProcess.Call(callerId, () => new BCJournal().Create(slip));
        }

        /// <summary>伝票を更新します。withUnlock なら伝票のロックを解きます。</summary>
        public virtual BusinessEntityResult<BEInputSlip> Modify(string callerId, BEInputSlip slip, bool withUnlock)
        {
            // withUnlock is passed straight through, and BCJournal.Modify decides whether the lock
            // is released.
            return CPInProcess.Call(callerId, () => new BCJournal().Modify(slip, withUnlock));
        }

        /// <summary>伝票を削除します。</summary>
        public virtual BusinessResult Erase(string callerId, BEInputSlip slip)
        {
            return CPInProcess.Call(callerId, () => new BCJournal().Erase(slip));
        }

        /// <summary>伝票を取得します。forUpdate なら伝票をロックします。</summary>
        public virtual BusinessEntityWithLockResult<BEInputSlip> Get(string callerId, int headerId, bool forUpdate, bool withDeleted)
        {
            // forUpdate and withDeleted are forwarded unchanged. This is the only CPJournal method
            // whose result is a BusinessEntityWithLockResult and not a plain BusinessEntityResult.
            return CPInProcess.Call(callerId, () => new BCJournal().Get(headerId, forUpdate, withDeleted));
        }

        /// <summary>条件に合う次の伝票を取得します。</summary>
        public virtual BusinessEntityResult<BEInputSlip> FindNeighbor(string callerId, BEInputSlipCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCJournal().FindNeighbor(condition));
        }

        /// <summary>伝票を入力したユーザーの一覧を取得します。</summary>
        public virtual BusinessResult<List<int>> GetInputUserList(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCJournal().GetInputUserList());
        }

        /// <summary>伝票を入力したユーザーの一覧の取得を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginGetInputUserList(string callerId, AsyncCallback callback, object state)
        {
            // The delegate calls this.GetInputUserList and not BCJournal directly. The background
            // run therefore takes the same CPInProcess.Call path with the same caller id, and a
            // subclass override of GetInputUserList is what runs.
            return CPInProcess.BeginCall(() => this.GetInputUserList(callerId), callback, state);
        }

        /// <summary>伝票を入力したユーザーの一覧の取得の結果を返します。</summary>
        public virtual BusinessResult<List<int>> EndGetInputUserList(IAsyncResult asyncResult)
        {
            // The type argument is GetInputUserList's return type, the method
            // BeginGetInputUserList handed to BeginCall.
            return CPInProcess.EndCall<BusinessResult<List<int>>>(asyncResult);
        }
    }
}
