/*
 * Deletes one e-document link and records the deletion in the operation log. The constructor
 * registers null, spec, lock and existence constraints in that order. Execute then deletes the
 * target, releases the lock and writes a Delete log entry. Its summary is built from the target's
 * processing name, log elements and adjusted URL.
 */
using System;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    class BCEInvoiceEDocLinkMethodContextBase_Erase : BCEInvoiceEDocLinkMethodContextBase
    {
        public BCEInvoiceEDocLinkMethodContextBase_Erase(BusinessResult result, string methodCode, BEEInvoiceEDocLink target)
            : base(result, methodCode)
        {
            this.Target = target;
            this.Constraints.Add(new ExceptionConstraintNotNull());
            this.Constraints.Add(new ExceptionConstraintSpec());
            this.Constraints.Add(new ConstraintBeginLock());
            this.Constraints.Add(new ConstraintExist());
        }

        public BusinessResult Execute()
        {
            try
            {
                DAFactory.Instance.CreateDAEDocLink().Delete(this.Target);
            }
            catch (ReferenceConstraintException)
            {
                throw;
            }


            // Reached only when Delete did not throw, so a reference-constraint failure skips both
            // the unlock and the logging.
            this.Unlock();
            WriteLog();

            return BusinessResult;
        }

        private void WriteLog()
        {
            var entryResult = BCCommonFactory.Instance.CreateBCOperationLog().Entry(
                new BEOperationLog
                {
                    Type = OperationLogType.Delete,
                    Summary = CreateLogSummary(Target),
                });
            // A failed log entry becomes a constraint error rather than an exception. For a code
            // like BCREG020900, Substring(8, 3) gives 900, and a code shorter than 11 characters
            // throws ArgumentOutOfRangeException.
            if (entryResult.Status == BusinessStatus.Error)
            {
                SetConstraintError(
                    entryResult.ErrorCode.Substring(8, 3),
                    entryResult.ErrorMessage);
                return;
            }
        }

        private string CreateLogSummary(BEEInvoiceEDocLink target)
        {
            string processingName = GetProcessingName(target);
            string[] e = CreateLogElements(target);
            string edocLinkUrl = AdjustEdocLinkUrl(target.URL);
            // Any missing piece aborts with TormetoArgumentException instead of producing a
            // partial summary.
            if (e == null || e.Length == 0 || string.IsNullOrEmpty(processingName) || string.IsNullOrEmpty(edocLinkUrl))
            {
                throw new TormetoArgumentException("ログテキスト作成に失敗しました。");
            }
            // The elements are joined with single spaces inside the first brackets, and the URL
            // goes inside the second.
            return string.Format("{0}[{1}]に[{2}]を関連付けを削除", processingName, string.Join(" ", e), edocLinkUrl);
        }
    }
}
