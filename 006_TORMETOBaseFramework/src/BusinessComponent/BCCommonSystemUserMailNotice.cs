/*
 * Business component for system users' mail-notice settings, offering Create, Erase and Find. Each
 * operation builds a BCCommonSystemUserMailNoticeMethodContext around its result, registers
 * constraint checks and opens a system session. It returns early when CheckConstraints reports
 * Fault. Create and Erase begin a transaction and call SyncronizeProcess with the context's
 * LockName before the checks, and afterwards fill the @Name, @SystemUserId and @Address
 * placeholders of their operation-log messages. Create turns known primary, unique and foreign key
 * violations into constraint errors and rethrows any other.
 */
using System.Collections.Generic;
using TORMETO.BusinessComponent;
using TORMETO.COM.BaseListCommon;
using TORMETO.BaseFramework.DataAccess;


namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システムユーザーメール通知
    /// ビジネスコンポーネントのpublicインターフェース
    /// </summary>
    [ExceptionContext("システムユーザーメール通知設定", "BCSMN", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext]
    public class BCCommonSystemUserMailNotice : BusinessComponentBase,
                                                      IBCCommonSystemUserMailNotice,
                                                      IBCCommonSystemUserMailNoticeInternal
    {
        #region コンポーネント定数

        /// <summary>
        /// ErrCode values are built from these parts. For example, Erase uses "BCSMN" + "030" +
        /// "900" = "BCSMN030900".
        /// </summary>
        internal const string Code = "BCSMN";
        internal const string Name = "システムユーザーメール通知設定";
        internal const string ExpErrCode = "900";

        /// <summary>
        /// Each name is matched against a database exception's Constraint. The primary key and the
        /// MailId/Name unique key are duplicate-key cases; the MailId key is the foreign-key case.
        /// </summary>
        private const string PK_SystemUserMailNotice = "PK_SystemUserMailNotice";
        private const string UK_SystemUserMailNotice_MailId_Name = "UK_SystemUserMailNotice_MailId_Name";
        private const string FK_SystemUserMailNotice_MailId = "FK_SystemUserMailNotice_MailId";

        private const string MethodCode_Create = Code + "010";
        private const string MethodCode_Erase = Code + "030";
        private const string MethodCode_Find = Code + "050";
        #endregion

        #region "Create"

        /// <summary>
        /// システムユーザーメール通知設定の新規登録
        /// </summary>
        /// <returns>登録に成功した場合、<c>BusinessStatus.Success</c>を返します。なんらかの理由で登録に失敗した場合、
        /// metodcodeにはことなる値か設定されます。</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = Code + "010" + ExpErrCode)]
        // 操作ログ
        [OperationLogEntry(OperationLogType.Insert,
                  "システムユーザーメール通知設定[@Name(@SystemUserId @Address)]を作成",
                  SystemArea = true)]
        public BusinessEntityResult<BECommonSystemUserMailNotice> Create(
            BECommonSystemUserMailNotice beCommonSystemUserMailNotice)
        {
            var result = new BusinessEntityResult<BECommonSystemUserMailNotice>();

            // ビジネスコンポーネント操作文脈
            var bpc = CallContextAccessor.GetBPContext();

            // メソッド操作文脈
            BCCommonSystemUserMailNoticeMethodContext mtc = new BCCommonSystemUserMailNoticeMethodContext(result);
            mtc.MethodCode = MethodCode_Create;

            // 直接入力値
            mtc.Target = beCommonSystemUserMailNotice;

            // Create checks only null and type/size. It has no logon, ownership or lock check.
            mtc.Constraints.Add(new ExceptionConstraintNotNull());      // NULLチェック
            mtc.Constraints.Add(new ExceptionConstraintSpec());         // 型・サイズチェック

            // システムセッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 擬似一意制約系
            SyncronizeProcess(mtc.LockName);

            // 制約検査
            if (mtc.CheckConstraints().Status == BusinessStatus.Fault)
            {
                // 終了していたら終了
                return result;
            }

            // Data errors are sorted by constraint name below. Each recognised case returns the
            // result carrying its error instead of throwing.
            try
            {
                // データ操作 -----------------------------
                result.Target = mtc.Create();
            }
            catch (DuplicateKeyConstraintException dkexp)
            {
                // A primary-key duplicate maps to unique error 001, and the MailId/Name unique key
                // maps to unique error 002.
                if (dkexp.Constraint == PK_SystemUserMailNotice)
                {
                    // 主キー
                    mtc.SetConstraintError(new ConstraintUnique("001", "要求された通知設定は既に登録されています。"));
                    return result;
                }
                else if (dkexp.Constraint == UK_SystemUserMailNotice_MailId_Name)
                {
                    // 機能名
                    mtc.SetConstraintError(new ConstraintUnique("002", "機能名が重複しています。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }
            catch (ReferenceConstraintException rcexp)
            {
                // A foreign-key failure on MailId means the referenced mail account is missing. It
                // uses the number 001, but as a ConstraintReferenceTo rather than a
                // ConstraintUnique.
                if (rcexp.Constraint == FK_SystemUserMailNotice_MailId)
                {
                    // 外部参照キー
                    mtc.SetConstraintError(new ConstraintReferenceTo("001", "要求されたメールアカウントは存在しません。削除された可能性があります。"));
                    return result;
                }
                else
                {
                    throw;
                }
            }

            // 操作ログ
            bpc.SetOpLogSummary("@Name", result.Target.Name);
            // @Name comes from the stored result, but @SystemUserId and @Address are read from the
            // MailAccount of the caller's entity. That MailAccount must therefore be filled on
            // input.
            bpc.SetOpLogSummary("@SystemUserId", beCommonSystemUserMailNotice.MailAccount.SystemUserId);
            bpc.SetOpLogSummary("@Address", beCommonSystemUserMailNotice.MailAccount.Address);
            return result;
        }
        #endregion

        #region "Erase"

        /// <summary>
        /// システムユーザーメール通知設定の削除
        /// </summary>
        /// <returns>登録に成功した場合、<c>BusinessStatus.Success</c>を返します。なんらかの理由で登録に失敗した場合、
        /// metodcodeにはことなる値か設定されます。</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = Code + "030" + ExpErrCode)]
        // 操作ログ
        [OperationLogEntry(OperationLogType.Delete,
                 "システムユーザーメール通知設定[@Name(@SystemUserId @Address)]を削除",
                 SystemArea = true)]
        public BusinessResult Erase(
            BECommonSystemUserMailNotice beCommonSystemUserMailNotice)
        {
            // Erase checks null, type/size, lock state and existence before deleting.
            var result = new BusinessResult();

            // ビジネスコンポーネント操作文脈
            var bpc = CallContextAccessor.GetBPContext();

            // メソッド操作文脈
            BCCommonSystemUserMailNoticeMethodContext mtc = new BCCommonSystemUserMailNoticeMethodContext(result);
            mtc.MethodCode = MethodCode_Erase;

            // 直接入力値
            mtc.Target = beCommonSystemUserMailNotice;

            mtc.Constraints.Add(new ExceptionConstraintNotNull());      // NULLチェック
            mtc.Constraints.Add(new ExceptionConstraintSpec());         // 型・サイズチェック
            mtc.Constraints.Add(new ConstraintBeginLock());             // ロック状態チェック
            mtc.Constraints.Add(new ConstraintExist());                 // 存在チェック

            // システムセッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // 擬似一意制約系
            SyncronizeProcess(mtc.LockName);

            // 制約検査
            if (mtc.CheckConstraints().Status == BusinessStatus.Fault)
            {
                // 終了していたら終了
                return result;
            }

            // データ操作 -----------------------------
            mtc.Erase();

            // 操作ログ
            mtc.Unlock();
            // @Name is read from mtc.Source, the record held by the context. The address fields
            // again come from the caller's entity.
            bpc.SetOpLogSummary("@Name", mtc.Source.Name);
            bpc.SetOpLogSummary("@SystemUserId", beCommonSystemUserMailNotice.MailAccount.SystemUserId);
            bpc.SetOpLogSummary("@Address", beCommonSystemUserMailNotice.MailAccount.Address);
            return result;
        }
        #endregion

        #region "Find"

        /// <summary>
        /// システムユーザーメール通知設定の検索
        /// </summary>
        /// <returns>検索結果を含むBusinessEntityResultインスタンス</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = Code + "050" + ExpErrCode)]
        public BusinessEntityResult<List<BECommonSystemUserMailNotice>> Find(BECommonSystemUserMailNoticeCondition condition)
        {
            // Find is read-only: it requests no transaction and makes no SyncronizeProcess call.
            // Its only checks are the condition's null and spec checks.
            var result = new BusinessEntityResult<List<BECommonSystemUserMailNotice>>();

            // メソッド操作文脈
            BCCommonSystemUserMailNoticeMethodContext mtc = new BCCommonSystemUserMailNoticeMethodContext(result);
            mtc.MethodCode = MethodCode_Find;

            // 直接入力値
            mtc.Condition = condition;

            // 制約検査オブジェクトの作成
            mtc.Constraints.Add(new ExceptionConstraintConditionNotNull());
            mtc.Constraints.Add(new ExceptionConstraintConditionSpec());

            // システムセッションを開く
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // 制約検査
            if (mtc.CheckConstraints().Status == BusinessStatus.Fault)
            {
                // 終了していたら終了
                return result;
            }

            // データ操作 -----------------------------
            result.Target = mtc.Find();
            return result;
        }
        #endregion

    }
}
