/*
 * Deletes one received e-invoice target. Its constraints run in order: not-null, spec, taking a
 * lock, and then an existence check that loads the stored row into Source with forUpdate set.
 * Execute then deletes that loaded Source, not the caller's Target, and releases the lock. Execute
 * therefore depends on the constraints having run first, because the existence check is what fills
 * Source.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    /// <summary>
    /// 受信対象ビジネスコンポーネント論理削除メソッドコンテキストクラス
    /// </summary>
    internal class BCReceivedEInvoiceTargetMethodContextErase : BCReceivedEInvoiceTargetMethodContextBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodCode"></param>
        /// <param name="target"></param>
        public BCReceivedEInvoiceTargetMethodContextErase(string methodCode, BEReceivedEInvoiceTarget target)
            : base(new BusinessResult(), methodCode)
        {
            this.Target = target;
            this.Constraints.AddRange(new IBusinessConstraint[]
            {
                new ExceptionConstraintNotNull(),
                new ExceptionConstraintSpec(),
                new ConstraintBeginLock(),
                new ConstraintExistEInvoiceTarget()
            });
        }

        #region Constraint
        /// <summary>
        /// 受信対象が存在しない件数チェッククラス
        /// </summary>
        private class ConstraintExistEInvoiceTarget : IBusinessConstraint
        {
            /// <summary>
            /// チェックを実行
            /// </summary>
            void IBusinessConstraint.Check(BCMethodContext methodContext)
            {
                // The cast assumes this constraint is attached only to the Erase context. On
                // failure the error code is "003", and the entity name fills {0} in the message.
                if (!(methodContext as BCReceivedEInvoiceTargetMethodContextErase).RetrieveForConstraintExist(true))
                    methodContext.SetConstraintError(this.m_ErrorCode, string.Format(this.m_ErrorMessage, (object)methodContext.EntityName));
            }

            private string m_ErrorCode = "003";
            private string m_ErrorMessage = "要求された{0}は存在しません。他のユーザーに削除された可能性があります。";
        }
        #endregion

        /// <summary>
        /// execute
        /// </summary>
        /// <returns></returns>
        public BusinessResult Execute()
        {
            DAFactory.Instance.CreateDAReceivedEInvoiceTarget().Delete((BEReceivedEInvoiceTarget)this.Source);
            // Unlock runs only after Delete has returned.
            this.Unlock();
            return this.BusinessResult;
        }

        /// <summary>
        /// 受信対象Retireveメソッド
        /// </summary>
        /// <param name="forUpdate"></param>
        /// <returns></returns>
        public bool RetrieveForConstraintExist(bool forUpdate)
        {
            // The check short-circuits. An already loaded Source counts as existing. Otherwise a
            // lookup happens only when the context supports multiple keys, and it reads the row
            // with the given forUpdate flag.
            return this.Source != null || this.SupportMultipleKey && this.Retrieve(this.GetTargetMultipleKey(), forUpdate);
        }
    }
}
