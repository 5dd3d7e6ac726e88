/*
 * Business component for received e-invoice targets that exposes create, erase and find. Each
 * method builds the matching method context with its method code and runs CheckConstraints. If the
 * constraint result's status is not OK, that result is returned unchanged; only otherwise is the
 * context's Execute called. The class attributes declare exception mapping, logging, session
 * handling and operation logging. Create and Erase require a transaction, while Find only supports
 * one.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// 受信対象デジタルインボイスビジネスコンポーネントクラス
    /// </summary>
    [ExceptionContext("受信対象デジタルインボイス", "BCRET", ServerLayerType.BusinessComponent)
      , LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    [OperationLogContext()]
    public class BCReceivedEInvoiceTarget : System.ContextBoundObject
    {
        private const string Info = "受信対象デジタルインボイス";

        private const string ErrCode = "BCRET";
        /// <summary>
        /// This suffix goes after the per-method number to form the exception codes in the
        /// MethodException attributes. For Create, ErrCode + "010" + ExpErrCode gives
        /// "BCRET010900".
        /// </summary>
        private const string ExpErrCode = "900";
        /// <summary>
        /// Each method code is ErrCode plus the same three-digit number used in that method's
        /// exception code. Errors raised by the Create context therefore begin with "BCRET010".
        /// </summary>
        private const string MethodCode_Create = "BCRET010";
        private const string MethodCode_Erase = "BCRET030";
        private const string MethodCode_Find = "BCRET050";

        /// <summary>
        /// 作成
        /// </summary>
        /// <param name="target">作成する受信対象</param>
        /// <returns>BusinessEntityResult</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = ErrCode + "010" + ExpErrCode)]    // DB例外を変換
        [TransactionSupport(TransactionMode.Required)]
        [OperationLogEntry(OperationLogType.Create, "受信先[@BusinessRegistrationNumber @BusinessRegistrationName]を作成")]
        public virtual BusinessEntityResult<BEReceivedEInvoiceTarget> Create(BEReceivedEInvoiceTarget target)
        {
            var ctx = new BCReceivedEInvoiceTargetMethodContextCreate(BCReceivedEInvoiceTarget.MethodCode_Create, target);
            {
                // The cast matches the BusinessEntityResult type that the Create context passes to
                // its base constructor.
                var result = (BusinessEntityResult<BEReceivedEInvoiceTarget>)ctx.CheckConstraints();
                if (result.Status != BusinessStatus.OK)
                    return result;
            }
            return ctx.Execute();
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="target">対象</param>
        /// <returns>BusinessResult</returns>
        [MethodException(ExceptionVerbType.Erase, ErrCode = ErrCode + "030" + ExpErrCode)]    // DB例外を変換
        [TransactionSupport(TransactionMode.Required)]
        [OperationLogEntry(OperationLogType.Erase, "受信先[@BusinessRegistrationNumber @BusinessRegistrationName]を削除")]
        public virtual BusinessResult Erase(BEReceivedEInvoiceTarget target)
        {
            var ctx = new BCReceivedEInvoiceTargetMethodContextErase(BCReceivedEInvoiceTarget.MethodCode_Erase, target);
            {
                // Erase works with a plain BusinessResult, so no cast is needed here. The Erase
                // context's constraints include taking a lock and checking that the target still
                // exists.
                var result = ctx.CheckConstraints();
                if (result.Status != BusinessStatus.OK)
                    return result;
            }
            return ctx.Execute();
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="condition">検索条件</param>
        /// <returns>BusinessResult</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = ErrCode + "050" + ExpErrCode)]    // DB例外を変換
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEReceivedEInvoiceTarget>> Find(BEReceivedEInvoiceTargetCondition condition)
        {
            var ctx = new BCReceivedEInvoiceTargetMethodContextFind(BCReceivedEInvoiceTarget.MethodCode_Find, condition);
            {
                // For Find, the constraint check only validates the search condition.
                var result = (BusinessEntityResult<List<BEReceivedEInvoiceTarget>>)ctx.CheckConstraints();
                if (result.Status != BusinessStatus.OK)
                    return result;
            }
            return ctx.Execute();
        }
    }
}
