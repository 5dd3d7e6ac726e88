/*
 * Reads reservation slips in three ways: the list to announce to the logged-on user, condition
 * searches, and single-record fetches with an optional lock. GetReserveAnnounceList chains several
 * reads: the common area user for the logged-on user id, that user's accounting settings, and the
 * company row. It returns an empty list as soon as any of these is missing. Matching ids come from
 * DAReserve first, and the full rows are then loaded with an In condition. Get confirms the row
 * exists before it tries to take a lock through MasterRecordTools.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [予約伝票] のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public partial class BCReserve : BusinessComponentBase
    {
        /// <summary>
        /// ログオン ユーザーに通知する予約伝票（本日から領域ユーザーの事前通知日数後まで、かつ期末日までに予定日が来るもの）を返します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEReserve>> GetReserveAnnounceList()
        {
            // Target starts as an empty list, so every early return gives an empty, non-error
            // result.
            var result = new BusinessEntityResult<List<BEReserve>> { Target = new List<BEReserve>() };
            OpenDataSession(SessionBehavior.OpenIfNot);
            BPContext context = CallContextAccessor.GetBPContext();

            BECommonAreaUser beAreaUser = new DACommonAreaUser().Select(new BECommonAreaUserCondition { UserId = context.LogOnUserId }, false).FirstOrDefault();
            if (beAreaUser == null)
            {
                return result;
            }
            BEAccAreaUser beAccAreaUser = new DAAccAreaUser().Select(new BEAccAreaUserCondition { Id = beAreaUser.Id }).FirstOrDefault();
            BEComp beComp = new DAComp().Select(false, false).FirstOrDefault();
            if (beAccAreaUser == null || beComp == null)
            {
                return result;
            }

            var daReserve = new DAReserve();
            // The window end is today plus the user's ReserveAnnounce days, so a value of 3 gives
            // today plus 3. The company EndDate is passed as a second limit.
            List<int> ids = daReserve.SelectReserveAnnounceList(IntDate.Today.AddDays(beAccAreaUser.ReserveAnnounce), beComp.EndDate, beAreaUser.Id);
            // With no ids, the second query is skipped and the empty list set at the start is
            // kept.
            if (ids.Count > 0)
            {
                var condition = new BEReserveCondition { IdOperator = WhereQueryOperator.In };
                condition.IdCollection.AddRange(ids);
                result.Target = daReserve.SelectWrapper(condition);
            }
            return result;
        }
    
        /// <summary>条件に合う予約仕訳を返します。</summary>
        public virtual BusinessEntityResult<List<BEReserve>> Find(BEReserveCondition condition)
        {
            var result = new BusinessEntityResult<List<BEReserve>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAReserve().SelectWrapper(condition);
            return result;
        }

        /// <summary>予約伝票を取得します。forUpdate ならロックします（他でロック中ならエラー）。</summary>
        public virtual BusinessEntityWithLockResult<BEReserve> Get(int id, bool forUpdate)
        {
            var result = new BusinessEntityWithLockResult<BEReserve>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAReserve().SelectWrapper(new BEReserveCondition { Id = id }).FirstOrDefault();
            // A missing row is reported as deleted, and no lock is attempted.
            if (result.Target == null)
            {
                return MasterRecordTools.HasBeenDeleted(result, FunctionType.Get, "BCRSV", BEReserve.MasterName);
            }
            if (forUpdate)
            {
                BIExclusiveRecordResult lockResult = MasterRecordTools.Lock(BEReserve.PhysicalTableName, id);
                // A null LockedRecord is reported as the record being locked elsewhere.
                if (lockResult.LockedRecord == null)
                {
                    return MasterRecordTools.Locked(result, FunctionType.Get, "BCRSV", BEReserve.MasterName);
                }
                result.ExclusiveRecord = lockResult.LockedRecord;
                // IsRepeatedLock is passed from the lock result to the caller unchanged.
                result.IsRepeatedLock = lockResult.IsRepeatedLock;
            }
            return result;
        }
}
}
