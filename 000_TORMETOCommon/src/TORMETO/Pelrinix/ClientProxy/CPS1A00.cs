/*
 * Serves account, bank and branch lookups and a cache sync by calling the accounting client
 * proxies in-process. It does not derive from CPPelrinixBase and sets no call context itself.
 * FindAccount unwraps each found record to its BankAccount, while bank and branch lookups return
 * the accounting results as they are. BeginSyncCache and EndSyncCache wrap a synchronous sync in
 * the Begin/End pattern, so the work is already done when Begin returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 取扱金融機関（会社口座・銀行・銀行支店）のクライアントプロキシです。会計の法人口座・銀行のクライアントプロキシを同じプロセスで呼びます。
    /// </summary>
    public class CPS1A00
    {
        /// <summary>条件に合う会社口座（法人口座）を取得します。</summary>
        public virtual BusinessEntityResult<List<BEBankAccount>> FindAccount(string callerId, BEBankAccountCondition condition)
        {
            var found = CPXBankAccountFactory.Create().Find(callerId, condition);
            // Status is copied first and Target starts empty, so an error result carries an empty
            // list rather than null.
            var result = new BusinessEntityResult<List<BEBankAccount>>() { Status = found.Status, Target = new List<BEBankAccount>() };
            if (found.Status == BusinessStatus.Error)
            {
                result.SetErrorInfo(found.ErrorCode, found.ErrorMessage);
                return result;
            }
            // Each found record maps to its BankAccount in order; for example, three records found
            // give three entries.
            result.Target.AddRange(found.Target.Select(account => account.BankAccount));
            return result;
        }

        /// <summary>条件に合う銀行を取得します。</summary>
        public virtual BusinessEntityResult<List<BEBank>> FindBank(string callerId, BEBankCondition condition)
        {
            return CPBankFactory.Create().FindBank(callerId, condition);
        }

        /// <summary>条件に合う銀行支店を取得します。</summary>
        public virtual BusinessEntityResult<List<BEBankBranch>> FindBankBranch(string callerId, BEBankBranchCondition condition)
        {
            return CPBankFactory.Create().FindBankBranch(callerId, condition);
        }

        /// <summary>
        /// 会社口座のローカル キャッシュの同期を始めます。同期はこの呼び出しの中で終わり、終わった状態の IAsyncResult を返します（callback はその後で呼びます）。
        /// </summary>
        public virtual IAsyncResult BeginSyncCache(string callerId, AsyncCallback callback, object state)
        {
            // state becomes the task's AsyncState, which is what the callback sees through
            // IAsyncResult.AsyncState.
            var completion = new TaskCompletionSource<BusinessResult>(state);
            try
            {
                completion.SetResult(CPXBankAccountFactory.Create().SyncCache(callerId));
            }
            catch (Exception ex)
            {
                // The failure is stored in the task instead of propagating, so BeginSyncCache does
                // not throw for it; EndSyncCache rethrows it.
                completion.SetException(ex);
            }
            if (callback != null)
            {
                // The callback runs on the calling thread after the task has completed, before
                // BeginSyncCache returns.
                callback(completion.Task);
            }
            return completion.Task;
        }

        /// <summary>BeginSyncCache で始めた同期の結果を返します（同期で起きた例外はここで投げます）。</summary>
        public virtual BusinessResult EndSyncCache(IAsyncResult asyncResult)
        {
            // An IAsyncResult that is not a Task<BusinessResult> fails this cast with
            // InvalidCastException.
            var task = (Task<BusinessResult>)asyncResult;
            try
            {
                return task.Result;
            }
            catch (AggregateException ex)
            {
                // task.Result wraps the stored failure in AggregateException; rethrowing
                // InnerException gives callers the original exception type.
                throw ex.InnerException;
            }
        }
    }
}
