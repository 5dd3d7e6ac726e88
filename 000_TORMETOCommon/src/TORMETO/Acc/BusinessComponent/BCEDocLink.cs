/*
 * Manages links between vouchers or their detail rows and electronic-document URLs. Find and Get
 * read through DAEDocLink. Get checks that the row exists before optionally locking it, then
 * copies the lock record into the result. Errors go through MasterRecordTools with the Code prefix
 * and a FunctionType instead of plain messages. The write methods open a session only if none is
 * open and neither begin a transaction nor close the session. They therefore run in whatever
 * session the caller already holds.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [電子証憑の関連付け]（伝票・明細と電子証憑の URL）のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCEDocLink : BusinessComponentBase
    {
        /// <summary>エラー コードの業務略称</summary>
        private const string Code = "BCEDL";

        /// <summary>条件に合う関連付けを返します。</summary>
        public virtual BusinessEntityResult<List<BEEDocLink>> Find(BEEDocLinkCondition condition)
        {
            var result = new BusinessEntityResult<List<BEEDocLink>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAEDocLink().Select(condition);
            return result;
        }

        /// <summary>関連付けを取得します。forUpdate ならロックします（他でロック中ならエラー）。</summary>
        public virtual BusinessEntityWithLockResult<BEEDocLink> Get(int id, bool forUpdate)
        {
            var result = new BusinessEntityWithLockResult<BEEDocLink>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAEDocLink().Select(new BEEDocLinkCondition { Id = id }).FirstOrDefault();
            // A missing row ends the call before any lock is attempted, so a deleted link is never
            // locked.
            if (result.Target == null)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Get, Code, BEEDocLink.MasterName);
            }
            if (forUpdate)
            {
                BIExclusiveRecordResult lockResult = MasterRecordTools.Lock(BEEDocLink.PhysicalTableName, id);
                // A null LockedRecord turns the result into a lock error even though Target has
                // already been filled.
                if (lockResult.LockedRecord == null)
                {
                    return MasterRecordTools.Locked(result, FunctionType.Get, Code, BEEDocLink.MasterName);
                }
                result.ExclusiveRecord = lockResult.LockedRecord;
                // Both values come from the same Lock call and are handed to the caller unchanged.
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            return result;
        }

        /// <summary>関連付けを登録します。</summary>
        public virtual BusinessEntityResult<BEEDocLink> Create(BEEDocLink link)
        {
            var result = new BusinessEntityResult<BEEDocLink>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAEDocLink().Insert(link);
            return result;
        }

        /// <summary>関連付けを削除します（他で削除されていればエラー）。</summary>
        public virtual BusinessResult Erase(BEEDocLink link)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // A Delete count of 0 means the link was already removed, and it is reported as a
            // deleted-record error for Erase.
            if (new DAEDocLink().Delete(link) == 0)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Erase, Code, BEEDocLink.MasterName);
            }
            return result;
        }

        /// <summary>関連付けの明細（伝票の行）を付け替えます。</summary>
        public virtual BusinessEntityResult<BEEDocLink> ChangeLinkDetailId(BEEDocLink link)
        {
            var result = new BusinessEntityResult<BEEDocLink>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The data-access call's return value becomes Target directly, with no count or
            // existence check.
            result.Target = new DAEDocLink().ChangeLinkDetailId(link);
            return result;
        }
    }
}
