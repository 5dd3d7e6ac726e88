/*
 * Gives client code cash-flow adjusted journal operations by handing each synchronous call to a
 * new BCCashFlowAdjustedJournal through CPInProcess.Call. That helper sets the context for
 * callerId before the call and frees it afterwards. The input-user list can also be fetched
 * asynchronously. BeginGetInputUserList runs the synchronous GetInputUserList on a worker thread.
 * EndGetInputUserList must then be given the IAsyncResult that BeginGetInputUserList returned.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [キャッシュ・フロー調整仕訳] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPCashFlowAdjustedJournal
    {
        /// <summary>伝票を登録します。</summary>
        public virtual BusinessEntityResult<BECashFlowAdjustedSlip> Create(string callerId, BECashFlowAdjustedSlip slip)
        {
            // Each method builds its own component instance inside the lambda, so component
            // instances are never shared between Create, Modify, Erase or any other call.
            return CPInProcess.Call(callerId, () => new BCCashFlowAdjustedJournal().Create(slip));
        }

        /// <summary>伝票を更新します。</summary>
        public virtual BusinessEntityResult<BECashFlowAdjustedSlip> Modify(string callerId, BECashFlowAdjustedSlip slip)
        {
            return CPInProcess.Call(callerId, () => new BCCashFlowAdjustedJournal().Modify(slip));
        }

        /// <summary>伝票を削除します。</summary>
        public virtual BusinessResult Erase(string callerId, BECashFlowAdjustedSlip slip)
        {
            return CPInProcess.Call(callerId, () => new BCCashFlowAdjustedJournal().Erase(slip));
        }

        /// <summary>登録済みの伝票の行のフセンを書き換えます。</summary>
        public virtual BusinessEntityResult<BEJournalLabel> ModifyLabel(string callerId, BEJournalLabel label, BEXComp xComp)
        {
            return CPInProcess.Call(callerId, () => new BCCashFlowAdjustedJournal().ModifyLabel(label, xComp));
        }

        /// <summary>伝票を取得します。forUpdate なら伝票をロックします。</summary>
        public virtual BusinessEntityWithLockResult<BECashFlowAdjustedSlip> Get(string callerId, int headerId, bool forUpdate)
        {
            // forUpdate is passed straight through, and only the component decides what lock is
            // taken. The with-lock result type is returned either way.
            return CPInProcess.Call(callerId, () => new BCCashFlowAdjustedJournal().Get(headerId, forUpdate));
        }

        /// <summary>条件に合う隣の伝票を取得します。</summary>
        public virtual BusinessEntityResult<BECashFlowAdjustedSlip> FindNeighbor(string callerId, BECashFlowAdjustedSlipCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCCashFlowAdjustedJournal().FindNeighbor(condition));
        }

        /// <summary>登録済みの伝票番号の最大値を取得します。</summary>
        public virtual BusinessIntResult GetMaxJournaNumber(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCCashFlowAdjustedJournal().GetMaxJournaNumber());
        }

        /// <summary>伝票を入力したユーザーの一覧を取得します。</summary>
        public virtual BusinessResult<List<int>> GetInputUserList(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCCashFlowAdjustedJournal().GetInputUserList());
        }

        /// <summary>伝票を入力したユーザーの一覧の取得を別スレッドで開始します。</summary>
        public virtual IAsyncResult BeginGetInputUserList(string callerId, AsyncCallback callback, object state)
        {
            // The lambda calls this.GetInputUserList, so the callerId context is set on the worker
            // thread. If a subclass overrides GetInputUserList, that override runs here too.
            return CPInProcess.BeginCall(() => this.GetInputUserList(callerId), callback, state);
        }

        /// <summary>伝票を入力したユーザーの一覧の取得の結果を返します。</summary>
        public virtual BusinessResult<List<int>> EndGetInputUserList(IAsyncResult asyncResult)
        {
            // Blocks until the call started by BeginGetInputUserList finishes and rethrows any
            // exception raised there. An IAsyncResult from another kind of call fails the cast
            // inside EndCall.
            return CPInProcess.EndCall<BusinessResult<List<int>>>(asyncResult);
        }
    }
}
