/*
 * Method context for the change-log business methods. It carries the target list, names the lock,
 * reloads a single record by id, and takes and releases per-staff-id exclusive locks through
 * BCExclusiveRecord. BatchLocks adds acquired locks to LockedRecordList and locks held by others
 * to ExclusiveRecordList. Unlock releases the acquired ones after the base unlock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.DataAccess.MyNumber;
using TORMETO.BaseFramework.MyNumber;

namespace TORMETO.BaseFramework.BusinessComponent.MyNumber
{
    /// <summary>
    /// BCMyNumberChangeLogのメソッドコンテキスト情報としてのクラスです。
    /// </summary>
    /// <seealso cref="TORMETO.BaseFramework.BusinessComponent.BCMasterMethodContext"/>
    internal class BCMyNumberChangeLogMethodContext : BCMasterMethodContext, ICollectionMethodContext<BEMyNumberChangeLog>
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public BCMyNumberChangeLogMethodContext()
        {
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="result">戻り値</param>
        public BCMyNumberChangeLogMethodContext(BusinessResult result)
            : base(result)
        {
            // Both lists are created only in this constructor; the parameterless one leaves them
            // null, which Unlock tolerates.
            this.LockedRecordList = new List<BEExclusiveRecord>();
            this.ExclusiveRecordList = new List<BEExclusiveRecord>();
        }

        #region ICollectionMethodContext<BEMyNumberChangeLog> メンバ

        /// <summary>
        /// 個人番号管理用更新履歴情報を取得または設定します。
        /// </summary>
        public List<BEMyNumberChangeLog> Targets { get; set; }

        #endregion

        #region Retrieves

        public override string MasterName
        {
            get { return BCMyNumberChangeLog.Info; }
        }

        public override string LockName
        {
            get { return "MyNumberChangeLog"; }
        }

        /// <summary>指定した条件にもとづいて、個人番号管理用更新履歴情報を取得します。</summary>
        /// <param name="id">IDを指定します</param>
        /// <param name="forUpdate">排他ロックを取得するか否かを指定します</param>
        /// <returns>取得できれば真、できなければ偽を返します</returns>
        public override bool Retrieve(int id, bool forUpdate)
        {
            DAMyNumberChangeLog da = DAMyNumberFactory.Instance.CreateDAMyNumberChangeLog();
            BEMyNumberChangeLogCondition condition = new BEMyNumberChangeLogCondition();
            condition.Id = id;

            // Only the first match becomes Source; no match leaves Source as it was and returns
            // false.
            List<BEMyNumberChangeLog> found = da.Select(condition, forUpdate);

            if (0 < found.Count)
            {
                this.Source = found[0];
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region BeginLock/Unlock

        public List<BEExclusiveRecord> LockedRecordList { get; set; }
        public List<BEExclusiveRecord> ExclusiveRecordList { get; set; }

        //社員IDのリストを引数に取るロック用メソッド
        public bool BatchLocks(List<int> targetIdList)
        {
            // Keys are staff ids, so an id can be removed once it is found already locked by this
            // same caller.
            var recordKeyDic = new Dictionary<int, MultipleKey>();
            targetIdList.ForEach(target => recordKeyDic.Add(target, new MultipleKey(target)));

            var exclusiveRecord = new BEExclusiveRecord();
            exclusiveRecord.Name = this.LockName;
            exclusiveRecord.ProgramDetails = this.GetLockDetails();

            BCExclusiveRecord bc = new BCExclusiveRecord();
            var exclusives = new List<BEExclusiveRecord>();
            // Each pass requests the keys still remaining; a non-success result ends the method
            // with false.
            while (0 < recordKeyDic.Count)
            {
                var batchLockResult = bc.BatchLock(exclusiveRecord, recordKeyDic.Values.ToList());
                if (batchLockResult.Status != BusinessStatus.Success)
                {
                    return false;
                }

                // Any acquired locks end the loop and lead to true; these records are what Unlock
                // releases later.
                if (batchLockResult.LockedRecords != null && 0 < batchLockResult.LockedRecords.Count)
                {
                    this.LockedRecordList.AddRange(batchLockResult.LockedRecords);
                    break;
                }

                foreach (BEExclusiveRecord record in batchLockResult.ExclusiveRecords)
                {
                    // A conflicting record owned by the same user, computer and program is this
                    // caller's own. A TargetId of 0 returns true at once; otherwise that id is
                    // removed and the next pass retries the rest.
                    if (record.UserId == exclusiveRecord.UserId &&
                        record.ComputerName == exclusiveRecord.ComputerName &&
                        record.ProgramId == exclusiveRecord.ProgramId)
                    {
                        if (record.TargetId == 0)
                        {
                            return true;
                        }

                        recordKeyDic.Remove(record.TargetId);
                        continue;
                    }
                    else
                    {
                        exclusives.Add(record);
                    }
                }

                // Records held by anyone else are kept for the caller's error message, and the
                // method returns false.
                if (0 < exclusives.Count)
                {
                    this.ExclusiveRecordList.AddRange(exclusives);
                    return false;
                }
            }

            // Also reached when every key was removed as already held by this caller.
            return true;
        }

        public override void Unlock()
        {
            base.Unlock();

            // The base unlock runs first; the batch unlock runs only when this context acquired
            // records.
            if (this.LockedRecordList != null && 0 < this.LockedRecordList.Count)
            {
                new BCExclusiveRecord().BatchUnlock(this.LockedRecordList);
            }
        }

        #endregion
    }
}
