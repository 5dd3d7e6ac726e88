/*
 * Acquires exclusive locks on every entity in a batch without first checking that the entities
 * exist. Check calls BatchLock repeatedly for the Ids still pending and removes each Id that the
 * returned records cover. It stops on a service error (302), on records already locked (copied to
 * LockedRecords), on a whole-set lock already held by the same user, computer and program, or when
 * conflicting locks exist and AllowConflict is false (300). Conflicts that are allowed are copied
 * to ExclusiveRecords after the loop ends.
 */
using TORMETO.BaseFramework;
using BC = TORMETO.BaseFramework.BusinessComponent;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace TORMETO.Reminder.BusinessComponent
{
    /// <summary>
    /// ロックを要求する制約の物理クラスです。（複数）
    /// ロック前に存在確認を行いません。
    /// </summary>
    /// <typeparam name="T">BusinessEntityType</typeparam>
    internal class ConstraintCollectionBeginLock<T> : BC.IBusinessConstraint
        where T: BusinessEntityBase, IMasterIntId
    {
        /// <summary>
        /// ロックに失敗した時の制約エラーを表します。
        /// </summary>
        private const string ErrorCode = "302";

        private BC.IBCExclusiveRecord m_BCExclusiveRecord = BC.BCCommonFactory.Instance.CreateBCExclusiveRecord();
        private BC.IBCCommonSystemUser m_BCUser = BC.BCCommonFactory.Instance.CreateBCCommonSystemUser();

        #region IBusinessConstraint メンバ（EditableEntityBaseの場合）

        /// <summary>
        /// 制約のチェックを行います。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト</param>
        public void Check(BC.BCMethodContext methodContext)
        {
            // A context that does not implement ISupportBatchLock<T> causes an ArgumentException.
            ISupportBatchLock<T> context = methodContext as ISupportBatchLock<T>;
            if (context == null)
            {
                throw new System.ArgumentException();
            }

            // リソースコンテキストの取得
            BEExclusiveRecord exclusiveRecord = new BEExclusiveRecord();
            exclusiveRecord.Name = context.LockName;
            exclusiveRecord.ProgramDetails = context.GetLockDetails();
            // The dictionary is keyed by Id, so duplicate Ids in Targets make ToDictionary throw.
            // Each value wraps the Id in a MultipleKey.
            var targetDic = context.Targets.ToDictionary(target => target.Id, target => new MultipleKey(target.Id));

            // ロック処理
            List<BEExclusiveRecord> conflictExclusiveRecords = new List<BEExclusiveRecord>();
            // Each pass requests only the Ids that no returned exclusive record has yet accounted
            // for.
            while (0 < targetDic.Count)
            {
                // ロック
                var result = m_BCExclusiveRecord.BatchLock(exclusiveRecord, targetDic.Values.ToList());
                if (result.Status != BusinessStatus.Normal)
                {
                    methodContext.SetConstraintError(ErrorCode, result.ErrorMessage);
                    return;
                }

                // 排他発生
                if (result.LockedRecords != null && 0 < result.LockedRecords.Count)
                {
                    // This breaks rather than returns, so allowed conflicts found in earlier
                    // passes are still copied after the loop.
                    context.LockedRecords.AddRange(result.LockedRecords);
                    break;
                }

                // 自分のロック、他のロック確認
                foreach (var record in result.ExclusiveRecords)
                {
                    if (record.UserId == exclusiveRecord.UserId &&
                        record.ComputerName == exclusiveRecord.ComputerName &&
                        record.ProgramId == exclusiveRecord.ProgramId)
                    {
                        // A TargetId of 0 on the caller's own record is treated as a lock over the
                        // whole set, so the check ends with no error.
                        if (record.TargetId == 0)
                        {
                            // 一括ロック可能の場合、ロック済みのため終了。
                            return;
                        }
                    }
                    else
                    {
                        conflictExclusiveRecords.Add(record);
                    }
                    // Removing by TargetId also drops the caller's own per-item locks, so they are
                    // not requested again.
                    targetDic.Remove(record.TargetId);
                }

                // 他のロックあり
                if (0 < conflictExclusiveRecords.Count && !context.AllowConflict)
                {
                    var entityName = methodContext.GetEntityName();
                    // エラーメッセージ取得
                    var userNames = conflictExclusiveRecords.Select(record => { return record.UserId; }).Distinct().Select(userId => { return m_BCUser.GetUserName_Internal(userId); }).ToArray();
                    StringBuilder msgBuilder = new StringBuilder();
                    msgBuilder.AppendLine("要求された" + entityName + "は、ユーザー '" + string.Join(", ", userNames) + "' によって修正中です。");
                    msgBuilder.Append("しばらく待ってから、もう一度操作してください。");

                    // エラー
                    methodContext.SetConstraintError("300", msgBuilder.ToString());

                    return;
                }
            }

            // 他のロックはあるが、一括ロック可能な場合。
            if (0 < conflictExclusiveRecords.Count)
            {
                context.ExclusiveRecords.AddRange(conflictExclusiveRecords);
            }
        }

        #endregion
    }
}
