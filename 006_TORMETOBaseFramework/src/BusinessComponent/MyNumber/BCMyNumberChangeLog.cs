/*
 * Provides business operations over change-log records: batch create, batch erase, erase all,
 * erase by person type, and find. Each public method builds a BCMyNumberChangeLogMethodContext,
 * adds constraints, calls CheckConstraints and returns that result at once on failure. Otherwise
 * it calls DAMyNumberChangeLog and, in the modifying methods, finishes with context.Unlock. Those
 * modifying methods add a locking constraint after their validation constraints. Each
 * MethodException code is the class code, a method number and 900, e.g. BCMCL410900 for
 * BatchCreate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.MyNumber;
using TORMETO.BaseFramework.DataAccess.MyNumber;
using System.Data;
using System.Diagnostics;

namespace TORMETO.BaseFramework.BusinessComponent.MyNumber
{
    /// <summary>
    /// 個人番号管理用更新履歴を操作するメソッドが規定されています。
    /// </summary>
    [LoggingContext]
    [ExceptionContext( "個人番号管理用更新履歴", "BCMCL", ServerLayerType.BusinessComponent)]
    [SessionContext(SessionMode.FullAuto)]
    public class BCMyNumberChangeLog : ContextBoundObject
    {
        internal const string Info = "個人番号管理用更新履歴";
        internal const string ErrCode = "BCMCL";
        internal const string ExpErrCode = "900";

        /// <summary>
        /// Method codes handed to the context, e.g. BCMCL plus 410 gives BCMCL410 for BatchCreate.
        /// </summary>
        private const string MethodCode_BatchCreate = ErrCode + "410";
        private const string MethodCode_BatchErase = ErrCode + "720";
        private const string MethodCode_EraseAll = ErrCode + "721";
        private const string MethodCode_BatchEraseByPersonType = ErrCode + "722";
        private const string MethodCode_Find = ErrCode + "050";


        #region Constraints

        /// <summary>
        /// DAMyNumberChangeLog静的参照
        /// </summary>
        internal static class DbConstraints
        {
            ///<summary>個人番号管理用更新履歴の主キー制約</summary>
            public const string PK_MyNumberChangeLog = "PK_MyNumberChangeLog";
        }
        #endregion Constraints

        

        /// <summary>
        /// 個人番号管理用更新履歴情報を、新規に登録します。
        /// </summary>
        /// <param name="beMyNumberChangeLogList">個人番号管理用更新履歴情報のリストを格納したオブジェクトを指定します。</param>
        /// <returns>個人番号管理用更新履歴登録変更結果</returns>
        /// <remarks>
        /// <para>
        /// 引数 beMyNumberChangeLog パラメータに指定する値の仕様は以下のとおりです。
        /// <list type="table">
        /// <listheader>
        /// <term>フィールド名</term>
        /// <description>仕様</description>
        /// </listheader>
        /// <item>
        /// <term>社員ID</term>
        /// <description>必須項目です。半角数字(0-9)、7桁以内で入力してください。</description>
        /// </item>
        /// <item>
        /// <term>家族番号</term>
        /// <description>必須項目です。半角数字(0-9)、2桁以内で入力してください。 </description>
        /// </item>
        /// <item>
        /// <term>管理番号</term>
        /// <description>指定しない場合はnullを登録します。最大半角40文字以内で入力してください。</description>
        /// </item>
        /// <item>
        /// <term>異動区分</term>
        /// <description>変更、削除 </description>
        /// </item>
        /// <item>
        /// <term>異動事由</term>
        /// <description>登録、変更、削除</description>
        /// </item> 
        /// <item>
        /// <term>本人区分</term>
        /// <description>社員/家族</description>
        /// </item> 
        /// </list>
        /// </para>
        /// </remarks>
        [TransactionSupport( TransactionMode.Required )]
        [MethodException(ExceptionVerbType.Create, ErrCode = ErrCode + "410" + ExpErrCode)]
        public BusinessEntityResult<List<BEMyNumberChangeLog>> BatchCreate(List<TORMETO.BaseFramework.MyNumber.BEMyNumberChangeLog> beMyNumberChangeLogList)
        {
            BusinessEntityResult<List<BEMyNumberChangeLog>> result = new BusinessEntityResult<List<BEMyNumberChangeLog>>();

            var context = new BCMyNumberChangeLogMethodContext(result);
            context.Targets = beMyNumberChangeLogList;

            context.MethodCode = MethodCode_BatchCreate;
            // The lock constraint is added after the null, spec and create-spec constraints.
            context.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEMyNumberChangeLog>());
            context.Constraints.Add(new ExceptionConstraintCollectionSpec<BEMyNumberChangeLog>());
            context.Constraints.Add(new MCLExceptionConstraintCollectionCreateSpec());
            context.Constraints.Add(new MCLConstraintCollectionBeginLock());

            result = (BusinessEntityResult<List<BEMyNumberChangeLog>>)context.CheckConstraints();
            if (result.Status == BusinessStatus.Failure)
            {
                return result;
            }

            // The input is split into two staff-id delete lists and the list to insert; ids are
            // not de-duplicated, so one staff id can appear more than once.
            List<int> allFamilyLogEraseStaffId = new List<int>();
            List<int> newFamilyLogEraseStaffId = new List<int>();
            List<BEMyNumberChangeLog> insertList = new List<BEMyNumberChangeLog>();

            // Example: {staff 5, All, Deletion} adds 5 to the all-family list and is still
            // inserted. {staff 8, non-All, empty management number, Deletion} adds 8 to the
            // new-family list and is not inserted. The same entry with a non-Deletion change type
            // adds 8 and is inserted. The return exits only the lambda for that element.
            beMyNumberChangeLogList.ForEach(changeLog =>
            {
                //家族番号がALL家族で削除の場合、
                if (changeLog.FamilyType == MyNumberFamilyType.All && changeLog.ChangeType == MyNumberChangeType.Deletion)
                {
                    //削除対象リストに追加します。
                    allFamilyLogEraseStaffId.Add(changeLog.StaffId);
                }

                //家族番号がALL家族以外、かつ管理番号がnullか空文字の場合
                if (changeLog.FamilyType != MyNumberFamilyType.All && string.IsNullOrEmpty(changeLog.ManagementNo))
                {
                    //家族の新規登録用のデータを削除するリストに追加します。
                    newFamilyLogEraseStaffId.Add(changeLog.StaffId);

                    //削除の場合、
                    if (changeLog.ChangeType == MyNumberChangeType.Deletion)
                    {
                        //このループでは登録対象としません。（リターンでループを抜けます。）
                        return;
                    }
                }

                //パッチ挿入用のリストに追加
                insertList.Add(changeLog);
            });

            try
            {
                // One data-access instance runs every call. The all-family delete passes null as
                // the second argument, while the new-family delete passes Creation. Each delete is
                // skipped when its list is empty, and both run before BatchInsert.
                DAMyNumberChangeLog da = DAMyNumberFactory.Instance.CreateDAMyNumberChangeLog();

                //社員の削除対象がある場合
                if (allFamilyLogEraseStaffId.Count != 0)
                {
                    //家族のログを削除します。
                    da.BatchDeleteFamilyLogByStaffId(allFamilyLogEraseStaffId, null);
                }

                //新しい家族の新規登録用のログを削除対象がある場合
                if (newFamilyLogEraseStaffId.Count != 0)
                {
                    //家族の新規登録用のログを削除します。
                    da.BatchDeleteFamilyLogByStaffId(newFamilyLogEraseStaffId, MyNumberChangeType.Creation);
                }

                //パッチインサートを行います。
                da.BatchInsert(insertList);
                // Target holds only the inserted records, so deletion entries filtered out above
                // are absent from the result.
                result.Target = insertList;
            }
            catch (DuplicateKeyConstraintException)
            {
                // 重複エラー
                throw;
            }
            catch (ReferenceConstraintException)
            {
                // 存在エラー
                throw;
            }

            // 排他ロックを解除します
            context.Unlock();

            // context.Unlock has run by this point; an exception from the data-access block leaves
            // the method before that call.
            return result;
        }


        /// <summary>
        /// 個人番号管理用更新履歴情報を、削除します。
        /// </summary>
        /// <param name="beMyNumberChangeLogList">個人番号管理用更新履歴情報のリスト</param>
        /// <remarks>
        /// 引数 beMyNumberChangeLogList パラメータに指定する値の仕様は以下のとおりです。
        /// <list type="table">
        /// <listheader>
        /// <term>フィールド名</term>
        /// <description>仕様</description>
        /// </listheader>
        /// <item>
        /// <term>社員ID</term>
        /// <description>必須項目です。半角数字(0-9)、7桁以内で入力してください。</description>
        /// </item>
        /// <item>
        /// <term>家族番号</term>
        /// <description>必須項目です。半角数字(0-9)、2桁以内で入力してください。 </description>
        /// </item>
        /// </list>
        /// </remarks>
        [TransactionSupport( TransactionMode.Required )]
        [MethodException(ExceptionVerbType.Erase, ErrCode = ErrCode + "720" + ExpErrCode)]
        public BusinessResult BatchErase(List<BEMyNumberChangeLog> beMyNumberChangeLogList)
        {
            // Follows the BatchCreate pattern without the create rule. After validation and the
            // staff-id lock constraint, the whole list is passed to BatchDelete.
            BusinessResult result = new BusinessResult();

            var context = new BCMyNumberChangeLogMethodContext(result);
            context.Targets = beMyNumberChangeLogList;

            context.MethodCode = MethodCode_BatchErase;
            context.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEMyNumberChangeLog>());
            context.Constraints.Add(new ExceptionConstraintCollectionSpec<BEMyNumberChangeLog>());
            context.Constraints.Add(new MCLConstraintCollectionBeginLock());
            
            result = context.CheckConstraints();
            if (result.Status == BusinessStatus.Failure)
            {
                return result;
            }

            try
            {
                DAMyNumberFactory.Instance.CreateDAMyNumberChangeLog().BatchDelete(beMyNumberChangeLogList);
            }
            catch (ReferenceConstraintException)
            {
                // 存在エラー
                throw;
            }

            // 排他ロックを解除します
            context.Unlock();
            return result;
        }

        /// <summary>
        /// 個人番号管理用更新履歴情報を、全削除します。
        /// </summary>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Erase, ErrCode = ErrCode + "721" + ExpErrCode)]
        public BusinessResult EraseAll_Internal()
        {
            // No targets are set; ConstraintBeginAllLocks is the only constraint, and DeleteAll
            // runs once the check passes.
            BusinessResult result = new BusinessResult();
            var context = new BCMyNumberChangeLogMethodContext(result);
            context.MethodCode = MethodCode_EraseAll;
            context.Constraints.Add(new ConstraintBeginAllLocks());
            result = context.CheckConstraints();
            if (result.Status == BusinessStatus.Failure)
            {
                return result;
            }

            try
            {
                DAMyNumberFactory.Instance.CreateDAMyNumberChangeLog().DeleteAll();
            }
            catch (ReferenceConstraintException)
            {
                // 存在エラー
                throw;
            }

            // 排他ロックを解除します
            context.Unlock();
            return result;
        }

        /// <summary>
        /// 本人区分指定で個人番号管理用更新履歴情報を、全削除します。
        /// </summary>
        [TransactionSupport(TransactionMode.Required)]
        [MethodException(ExceptionVerbType.Erase, ErrCode = ErrCode + "722" + ExpErrCode)]
        public BusinessResult BatchEraseByPersonType_Internal(List<MyNumberPersonType> personTypeList)
        {
            BusinessResult result = new BusinessResult();

            // The null check runs before any context exists, so a null list throws
            // TormetoBCException instead of returning a failure result; an empty list is passed on
            // to BatchDeleteByPersonType.
            if (personTypeList == null)
            {
                throw new TormetoBCException("指定した本人区分のリストに 'null' が指定されています。");
            }

            var context = new BCMyNumberChangeLogMethodContext(result);
            context.MethodCode = MethodCode_BatchEraseByPersonType;
            context.Constraints.Add(new ConstraintBeginAllLocks());
            result = context.CheckConstraints();
            if (result.Status == BusinessStatus.Failure)
            {
                return result;
            }

            try
            {
                DAMyNumberFactory.Instance.CreateDAMyNumberChangeLog().BatchDeleteByPersonType(personTypeList);
            }
            catch (ReferenceConstraintException)
            {
                // 存在エラー
                throw;
            }

            // 排他ロックを解除します
            context.Unlock();
            return result;
        }
        /// <summary>
        /// 個人番号管理用更新履歴情報を検索します。
        /// </summary>
        /// <param name="beCondition">個人番号管理用更新履歴条件情報</param>
        /// <returns>個人番号管理用更新履歴情報のリストを格納したオブジェクトを返します</returns>
        [TransactionSupport( TransactionMode.Supported )]
        [MethodException(ExceptionVerbType.Find, ErrCode = ErrCode + "050" + ExpErrCode)]
        public BusinessEntityResult<List<BEMyNumberChangeLog>> Find(BEMyNumberChangeLogCondition beCondition)
        {
            // Only the condition spec is checked, with no lock and no Unlock; the transaction mode
            // is Supported rather than Required.
            BusinessEntityResult<List<BEMyNumberChangeLog>> result = new BusinessEntityResult<List<BEMyNumberChangeLog>>();

            var context = new BCMyNumberChangeLogMethodContext(result);
            context.Condition = beCondition;

            context.MethodCode = MethodCode_Find;
            context.Constraints.Add(new ExceptionConstraintConditionSpec());

            result = (BusinessEntityResult<List<BEMyNumberChangeLog>>)context.CheckConstraints();
            if (result.Status == BusinessStatus.Failure)
            {
                return result;
            }

            // Select receives the same condition object the constraint check validated.
            result.Target = DAMyNumberFactory.Instance.CreateDAMyNumberChangeLog().Select(beCondition);

            return result;
        }

        /// <summary>
        /// Rejects a batch that pairs an all-family deletion for a staff id with any non-All entry
        /// for the same id. It does so by throwing rather than by setting a constraint error.
        /// </summary>
        internal class MCLExceptionConstraintCollectionCreateSpec : IBusinessConstraint
        {
            public void Check(BCMethodContext methodContext)
            {
                BCMyNumberChangeLogMethodContext context = methodContext as BCMyNumberChangeLogMethodContext;
                if (context == null)
                {
                    throw new ArgumentException("BCMyNumberChangeLogMethodContext型のオブジェクト参照が渡されませんでした。");
                }

                // A null or empty list passes this rule.
                if (context.Targets == null || context.Targets.Count == 0)
                {
                    return;
                }

                // Example: entries {staff 7, All, Deletion} and {staff 7, family 2, Creation} put
                // 7 in the set, and the second entry matches, so a Warning TormetoBCException is
                // thrown. An entry {staff 7, All, Creation} on its own leaves the set empty.
                var deleteStaffIdHash = new HashSet<int>(context.Targets.Where(log => log.FamilyType == MyNumberFamilyType.All && log.ChangeType == MyNumberChangeType.Deletion).Select(log => log.StaffId));
                if (context.Targets.Exists(log => log.FamilyType != MyNumberFamilyType.All && deleteStaffIdHash.Contains(log.StaffId)))
                {
                    throw new TormetoBCException("社員の削除の個人番号管理用更新履歴の登録と同時に、家族の個人番号管理用更新履歴を登録することは出来ません。", EventLogEntryType.Warning);
                }
            }
        }

        /// <summary>
        /// 社員IDを使用して、個人番号管理用更新履歴の排他ロックを取得します。
        /// </summary>
        internal class MCLConstraintCollectionBeginLock : IBusinessConstraint
        {
            /// <summary>
            /// 個人番号管理用更新履歴の社員IDを抽出したリストにて、BatchLocksメソッドを実行します。
            /// </summary>
            /// <param name="methodContext">制約チェック処理を実行するメソッドのコンテキスト情報</param>
            public void Check(BCMethodContext methodContext)
            {
                // Only this context type carries Targets and BatchLocks, so any other context
                // raises ArgumentException.
                BCMyNumberChangeLogMethodContext context = methodContext as BCMyNumberChangeLogMethodContext;
                if (context == null)
                {
                    throw new ArgumentException("BCMyNumberChangeLogMethodContext型のオブジェクト参照が渡されませんでした。");
                }
                // With no targets, no lock is requested and no error is set.
                if (context.Targets == null || context.Targets.Count == 0)
                {
                    return;
                }

                // Staff ids are de-duplicated because BatchLocks adds each id as a dictionary key,
                // and Dictionary.Add throws on a duplicate.
                if (!context.BatchLocks((from target in context.Targets select target.StaffId).Distinct().ToList()))
                {
                    List<string> managerNames = new List<string>();
                    // On failure, each distinct UserId that BatchLocks recorded as holding a
                    // conflicting lock is turned into a user name for the message.
                    foreach (string managerId in (from record in context.ExclusiveRecordList select record.UserId).Distinct())
                    {
                        managerNames.Add(new BCCommonSystemUser().GetUserName_Internal(managerId));
                    }

                    string messageFormat = "要求された{0}は、ユーザー '{1}' によって修正中です。" + Environment.NewLine + "しばらく待ってから、もう一度操作してください。";
                    // The error is recorded with code 300 rather than thrown; the holder names are
                    // joined with ", ", so two holders appear as two names separated by a comma
                    // and space.
                    methodContext.SetConstraintError( "300", string.Format(messageFormat, Info, string.Join(", ", managerNames.ToArray())));
                }
            }
        }
    }
}
