/*
 * Exposes create, erase, find, get and batch-create operations for e-doc link records, each as a
 * thin wrapper over a method-specific context object. Every method builds its context with a fresh
 * empty result of its return type, its own method code and the caller's input. It then runs
 * CheckConstraints and hands that result straight back when the status is not OK. Only when the
 * checks pass does a method call Execute; Get instead copies the context's retrieved record and
 * lock details into the checked result. Each MethodException error code is the method code
 * followed by ExpErrCode, for example "BCEDL010" + "900" = "BCEDL010900".
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BusinessEntity;

namespace TORMETO.EITool
{
    /// <summary>
    /// eDOC連動ビジネスコンポーネントクラス
    /// </summary>
    [ExceptionContext("eDOC連動", "BCEDL", ServerLayerType.BusinessComponent)]
    [LoggingContext()]
    [SessionContext(SessionMode.FullAuto)]
    public class BCEInvoiceEDocLink : ContextBoundObject
    {
        /// <summary>
        /// Also returned as MasterName by BCEInvoiceEDocLinkMethodContextBase, so the component and
        /// its contexts share one name.
        /// </summary>
        internal const string Info = "eDOC連動";
        internal const string ErrCode = "BCEDL";
        /// <summary>
        /// Three-digit suffix appended to each method code to form the error code in the
        /// MethodException attributes.
        /// </summary>
        internal const string ExpErrCode = "900";

        #region メソッドコード

        /// <summary>
        /// Each method code is both passed into its context and used as the prefix of that method's
        /// error code, so the two must stay in step when one is changed.
        /// </summary>
        private const string MethodCode_Create = "BCEDL010";
        private const string MethodCode_Erase = "BCEDL030";
        private const string MethodCode_Find = "BCEDL050";
        private const string MethodCode_Get = "BCEDL060";
        private const string MethodCode_BatchCreate = "BCEDL601";

        #endregion

        #region Createメソッド

        /// <summary>
        /// eDOC連動情報を登録
        /// </summary>
        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_Create + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessEntityResult<BEEInvoiceEDocLink> Create(BEEInvoiceEDocLink target)
        {
            var methodContext = new BCEInvoiceEDocLinkMethodContextBase_Create(
                new BusinessEntityResult<BEEInvoiceEDocLink>(), MethodCode_Create, target);

            // The cast assumes CheckConstraints returns a result of the type passed into the
            // context constructor; a failed constraint returns here before Execute inserts
            // anything.
            var result = (BusinessEntityResult<BEEInvoiceEDocLink>)methodContext.CheckConstraints();
            if (result.Status != BusinessStatus.OK)
            {
                return result;
            }

            return methodContext.Execute();
        }

        #endregion

        #region Eraseメソッド

        /// <summary>
        /// eDOC連動情報を削除
        /// </summary>
        [MethodException(ExceptionVerbType.Erase, ErrCode = MethodCode_Erase + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessResult Erase(BEEInvoiceEDocLink target)
        {
            var methodContext = new BCEInvoiceEDocLinkMethodContextBase_Erase(
                new BusinessEntityResult<BEEInvoiceEDocLink>(), MethodCode_Erase, target);

            // No cast is needed because Erase returns the base BusinessResult type, even though
            // the context was given a typed entity result.
            var result = methodContext.CheckConstraints();
            if (result.Status != BusinessStatus.OK)
            {
                return result;
            }

            return methodContext.Execute();
        }

        #endregion

        #region Findメソッド

        /// <summary>
        /// eDOC連動情報を検索
        /// </summary>
        [MethodException(ExceptionVerbType.Find, ErrCode = MethodCode_Find + ExpErrCode)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<System.Collections.Generic.List<BEEInvoiceEDocLink>> Find(BEEInvoiceEDocLinkCondition condition)
        {
            // Unlike the other methods, Find is marked TransactionMode.Supported rather than
            // Required.
            var methodContext = new BCEInvoiceEDocLinkMethodContextBase_Find(
                new BusinessEntityResult<System.Collections.Generic.List<BEEInvoiceEDocLink>>(), MethodCode_Find, condition);

            var result = (BusinessEntityResult<System.Collections.Generic.List<BEEInvoiceEDocLink>>)methodContext.CheckConstraints();
            if (result.Status != BusinessStatus.OK)
            {
                return result;
            }

            return methodContext.Execute();
        }

        #endregion

        #region Getメソッド

        /// <summary>
        /// eDOC連動情報をIDで取得
        /// </summary>
        [MethodException(ExceptionVerbType.Get, ErrCode = MethodCode_Get + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessEntityWithLockResult<BEEInvoiceEDocLink> Get(int id, bool forUpdate)
        {
            // The lock flag travels into the context together with the id; Get has no Execute
            // step, and after the checks pass it reads Source, ExclusiveRecord and IsRepeatedLock
            // straight off the context.
            var methodContext = new BCEInvoiceEDocLinkMethodContextBase_Get(
                new BusinessEntityWithLockResult<BEEInvoiceEDocLink>(), MethodCode_Get, id, forUpdate);

            var result = (BusinessEntityWithLockResult<BEEInvoiceEDocLink>)methodContext.CheckConstraints();
            if (result.Status != BusinessStatus.OK)
            {
                return result;
            }

            // These three assignments are what carry the fetched row and its lock state back to
            // the caller.
            result.Target = methodContext.Source;
            result.ExclusiveRecord = methodContext.ExclusiveRecord;
            result.IsRepeatedLock = methodContext.IsRepeatedLock;

            return result;
        }

        #endregion

        /// <summary>
        /// eDOC連動情報を一括登録
        /// </summary>
        [MethodException(ExceptionVerbType.Create, ErrCode = MethodCode_BatchCreate + ExpErrCode)]
        [TransactionSupport(TransactionMode.Required)]
        private BusinessEntityResult<System.Collections.Generic.List<BEEInvoiceEDocLink>> BatchCreate_Internal(System.Collections.Generic.List<BEEInvoiceEDocLink> targets)
        {
            // The whole list is one input, so constraint checks cover the batch as a unit, and a
            // failed check returns before Execute writes any item.
            var methodContext = new BCEInvoiceEDocLinkMethodContextBase_BatchCreate(
                new BusinessEntityResult<System.Collections.Generic.List<BEEInvoiceEDocLink>>(), MethodCode_BatchCreate, targets);

            var result = (BusinessEntityResult<System.Collections.Generic.List<BEEInvoiceEDocLink>>)methodContext.CheckConstraints();
            if (result.Status != BusinessStatus.OK)
            {
                return result;
            }

            return methodContext.Execute();
        }
    }
}
