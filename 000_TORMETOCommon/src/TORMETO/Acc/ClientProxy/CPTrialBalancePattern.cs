/*
 * Proxy for trial-balance patterns. Find lists headers, while GetPaperTypeList and Get work on one
 * pattern chosen by header id. Each runs a new BCTrialBalancePattern under CPInProcess.Call with
 * the caller id. BeginGet and EndGet wrap the virtual Get, so an override of Get is also what the
 * asynchronous call runs.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [試算表パターン] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPTrialBalancePattern
    {
        /// <summary>条件に合う試算表パターンの見出しを返します。</summary>
        public virtual BusinessEntityResult<List<BETrialBalanceHeader>> Find(string callerId, BETrialBalancePatternCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCTrialBalancePattern().Find(condition));
        }

        /// <summary>試算表パターンのレイアウトにある伝票種別を返します（<paramref name="byCache"/>: 試算表パターンはキャッシュしないので、いつもデータ領域から読みます）。</summary>
        public virtual BusinessEntityResult<List<NpcPaperType>> GetPaperTypeList(string callerId, int headerId, bool byCache)
        {
            return CPInProcess.Call(callerId, () => new BCTrialBalancePattern().GetPaperTypeList(headerId));
        }

        /// <summary>試算表パターン（帳票の種類の行）を返します。</summary>
        public virtual BusinessEntityWithLockResult<BETrialBalancePattern> Get(string callerId, int headerId, bool withUpdlock, OutputSheetTypeFlags sheetTypes, AxisOptionFlags options)
        {
            // withUpdlock, sheetTypes and options reach the component unchanged. The WithLock
            // result type carries lock information alongside the pattern.
            return CPInProcess.Call(callerId, () => new BCTrialBalancePattern().Get(headerId, withUpdlock, sheetTypes, options));
        }

        public virtual IAsyncResult BeginGet(string callerId, int headerId, bool withUpdlock, OutputSheetTypeFlags sheetTypes, AxisOptionFlags options, AsyncCallback callback, object state)
        {
            // The lambda captures every argument, so the values at call time are the ones used
            // when the work runs.
            return CPInProcess.BeginCall(() => this.Get(callerId, headerId, withUpdlock, sheetTypes, options), callback, state);
        }

        public virtual BusinessEntityWithLockResult<BETrialBalancePattern> EndGet(IAsyncResult asyncResult)
        {
            // Pass the IAsyncResult returned by BeginGet. The type argument matches Get's return
            // type.
            return CPInProcess.EndCall<BusinessEntityWithLockResult<BETrialBalancePattern>>(asyncResult);
        }
    }
}
