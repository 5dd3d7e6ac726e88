/*
 * Business component for the digital-invoice registration record, with one public method per
 * operation. Each Modify_* method builds its own method-context object with the target entity and
 * runs that context's constraints. It returns the check result unchanged when the status is not
 * OK, and otherwise returns the context's Execute result; all of them share method code BCREG020
 * and require a transaction. Get uses BCREG060 with the transaction only supported. It runs just
 * its context's constraints and copies the loaded record and lock state from the context into the
 * result.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.TransactionControl;

namespace TORMETO.EITool
{
    /// <summary>
    /// Info and ErrCode given here are the entity name and error prefix for the exception context;
    /// deriving from ContextBoundObject is what lets these context attributes apply to calls on
    /// this class.
    /// </summary>
    [ExceptionContext(Info, ErrCode, ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    [OperationLogContext]
    class BCEInvoiceRegistration: ContextBoundObject
    {
        /// <summary>
        /// Also returned as EntityName by the registration method contexts, so it becomes the
        /// target entity name in their operation log entries.
        /// </summary>
        internal const string Info = "デジタルインボイス登録情報";
        internal const string ErrCode = "BCREG";
        /// <summary>
        /// Appended to a method code to form a full error code, e.g. BCREG020 + 900 = BCREG020900.
        /// </summary>
        internal const string ExpErrCode = "900";
        /// <summary>
        /// Shared by all nine Modify_* methods, so the error code is the same whichever of them
        /// fails.
        /// </summary>
        private const string MethodCode_Modify = "BCREG020";
        /// <summary>
        /// Used only by Get, giving the error code BCREG060900.
        /// </summary>
        private const string MethodCode_Get = "BCREG060";

        #region 登録申請（デジタルインボイス登録）
        /// <summary>
        /// 登録申請（デジタルインボイス登録）
        /// </summary>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>BusinessEntityResult&lt;BEEInvoiceRegistration&gt; を返します。</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Request(BEEInvoiceRegistration target)
        {
            // The context registers its constraints in its own constructor, so they are all in
            // place before CheckConstraints runs.
            var context = new BCEInvoiceRegistrationMethodContext_Modify_Request(MethodCode_Modify, target);
            // Cast to BusinessEntityResult<BEEInvoiceRegistration>, the result type the context
            // was constructed with; any other type would throw InvalidCastException.
            var checkResult = (BusinessEntityResult<BEEInvoiceRegistration>)context.CheckConstraints();
            if (checkResult.Status != BusinessStatus.OK)
            {
                // Returned without calling Execute, so a request that fails a constraint causes no
                // update and no log entry.
                return checkResult;
            }

            // For this context, Execute sets the state to Reception, updates the record and writes
            // a log entry with old and new values.
            return context.Execute();
        }
        #endregion 登録申請（デジタルインボイス登録）

        #region 再実行（デジタルインボイス登録）
        /// <summary>
        /// 再実行（デジタルインボイス登録）
        /// </summary>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>BusinessEntityResult&lt;BEEInvoiceRegistration&gt; を返します。</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Retry(BEEInvoiceRegistration target)
        {
            // Same check-then-execute sequence as Modify_Request, driven by the retry context
            // class.
            var context = new BCEInvoiceRegistrationMethodContext_Modify_Retry(MethodCode_Modify, target);
            var checkResult = (BusinessEntityResult<BEEInvoiceRegistration>)context.CheckConstraints();
            if (checkResult.Status != BusinessStatus.OK)
            {
                return checkResult;
            }

            return context.Execute();
        }
        #endregion 再実行（デジタルインボイス登録）

        #region 申請状態の変更（デジタルインボイス登録）
        /// <summary>
        /// 申請状態の変更（デジタルインボイス登録）
        /// </summary>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>BusinessEntityResult&lt;BEEInvoiceRegistration&gt; を返します。</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_CompanyInfo(BEEInvoiceRegistration target)
        {
            // Same sequence, with the company-information context class choosing its constraints
            // and update.
            var context = new BCEInvoiceRegistrationMethodContext_Modify_CompanyInfo(MethodCode_Modify, target);
            var checkResult = (BusinessEntityResult<BEEInvoiceRegistration>)context.CheckConstraints();
            if (checkResult.Status != BusinessStatus.OK)
            {
                return checkResult;
            }

            return context.Execute();
        }
        #endregion 申請状態の変更（デジタルインボイス登録）

        #region 削除情報変更（デジタルインボイス登録）
        /// <summary>
        /// 削除情報変更（デジタルインボイス登録）
        /// </summary>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>BusinessEntityResult&lt;BEEInvoiceRegistration&gt; を返します。</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_DeletionRequest(BEEInvoiceRegistration target)
        {
            // Same sequence through the deletion-request context class.
            var context = new BCEInvoiceRegistrationMethodContext_Modify_DeletionRequest(MethodCode_Modify, target);
            var checkResult = (BusinessEntityResult<BEEInvoiceRegistration>)context.CheckConstraints();
            if (checkResult.Status != BusinessStatus.OK)
            {
                return checkResult;
            }

            return context.Execute();
        }
        #endregion 削除情報変更（デジタルインボイス登録）

        #region 有効化（デジタルインボイス登録）
        /// <summary>
        /// 有効化（デジタルインボイス登録）
        /// </summary>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>BusinessEntityResult&lt;BEEInvoiceRegistration&gt; を返します。</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Activation(BEEInvoiceRegistration target)
        {
            // Same sequence through the activation context class.
            var context = new BCEInvoiceRegistrationMethodContext_Modify_Activation(MethodCode_Modify, target);
            var checkResult = (BusinessEntityResult<BEEInvoiceRegistration>)context.CheckConstraints();
            if (checkResult.Status != BusinessStatus.OK)
            {
                return checkResult;
            }

            return context.Execute();
        }
        #endregion 有効化（デジタルインボイス登録）

        #region KEY設定（デジタルインボイス登録）
        /// <summary>
        /// KEY設定（デジタルインボイス登録）
        /// </summary>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>BusinessEntityResult&lt;BEEInvoiceRegistration&gt; を返します。</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Key(BEEInvoiceRegistration target)
        {
            // Same sequence through the key-setting context class.
            var context = new BCEInvoiceRegistrationMethodContext_Modify_Key(MethodCode_Modify, target);
            var checkResult = (BusinessEntityResult<BEEInvoiceRegistration>)context.CheckConstraints();
            if (checkResult.Status != BusinessStatus.OK)
            {
                return checkResult;
            }

            return context.Execute();
        }
        #endregion KEY設定（デジタルインボイス登録）

        #region 利用情報更新（デジタルインボイス登録）
        /// <summary>
        /// 利用情報更新（デジタルインボイス登録）
        /// </summary>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>BusinessEntityResult&lt;BEEInvoiceRegistration&gt; を返します。</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_UsageInformation(BEEInvoiceRegistration target)
        {
            // Same sequence through the usage-information context class.
            var context = new BCEInvoiceRegistrationMethodContext_Modify_UsageInformation(MethodCode_Modify, target);
            var checkResult = (BusinessEntityResult<BEEInvoiceRegistration>)context.CheckConstraints();
            if (checkResult.Status != BusinessStatus.OK)
            {
                return checkResult;
            }

            return context.Execute();
        }
        #endregion 利用情報更新（デジタルインボイス登録）

        #region 取込み（デジタルインボイス登録）
        /// <summary>
        /// 取込み（デジタルインボイス登録）
        /// </summary>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>BusinessEntityResult&lt;BEEInvoiceRegistration&gt; を返します。</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Import(BEEInvoiceRegistration target)
        {
            // Same sequence through the import context class.
            var context = new BCEInvoiceRegistrationMethodContext_Modify_Import(MethodCode_Modify, target);
            var checkResult = (BusinessEntityResult<BEEInvoiceRegistration>)context.CheckConstraints();
            if (checkResult.Status != BusinessStatus.OK)
            {
                return checkResult;
            }

            return context.Execute();
        }
        #endregion 取込み（デジタルインボイス登録）

        #region 算出（デジタルインボイス登録）
        /// <summary>
        /// 算出（デジタルインボイス登録）
        /// </summary>
        /// <param name="target">BEEInvoiceRegistration を指定します。</param>
        /// <returns>BusinessEntityResult&lt;BEEInvoiceRegistration&gt; を返します。</returns>
        [MethodException(ExceptionVerbType.Modify, ErrCode = MethodCode_Modify + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessEntityResult<BEEInvoiceRegistration> Modify_Count(BEEInvoiceRegistration target)
        {
            // Same sequence through the count context class; its error code is still BCREG020900.
            var context = new BCEInvoiceRegistrationMethodContext_Modify_Count(MethodCode_Modify, target);
            var checkResult = (BusinessEntityResult<BEEInvoiceRegistration>)context.CheckConstraints();
            if (checkResult.Status != BusinessStatus.OK)
            {
                return checkResult;
            }

            return context.Execute();
        }
        #endregion 算出（デジタルインボイス登録）

        #region 取得（デジタルインボイス登録）
        /// <summary>
        /// 取得（デジタルインボイス登録）
        /// </summary>
        /// <returns>BusinessEntityWithLockResult&lt;BEEInvoiceRegistration&gt; を返します。</returns>
        [MethodException(ExceptionVerbType.Get, ErrCode = MethodCode_Get + ExpErrCode)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityWithLockResult<BEEInvoiceRegistration> Get()
        {
            // Takes no argument; the context loads the one registration row rather than a row
            // chosen by id.
            var context = new BCEInvoiceRegistrationMethodContext_Get(MethodCode_Get);
            // Only the constraints run here and no Execute follows, so everything returned is read
            // back from the context afterwards.
            var checkResult = (BusinessEntityWithLockResult<BEEInvoiceRegistration>)context.CheckConstraints();
            if (checkResult.Status != BusinessStatus.OK)
            {
                // On a non-OK status, Target and the lock fields are left unset on the returned
                // result.
                return checkResult;
            }

            // Source is the stored row loaded while the constraints ran; ExclusiveRecord and
            // IsRepeatedLock copy the context's lock state onto the result.
            checkResult.Target = context.Source;
            checkResult.ExclusiveRecord = context.ExclusiveRecord;
            checkResult.IsRepeatedLock = context.IsRepeatedLock;

            return checkResult;
        }
        #endregion 取得（デジタルインボイス登録）
    }
}
