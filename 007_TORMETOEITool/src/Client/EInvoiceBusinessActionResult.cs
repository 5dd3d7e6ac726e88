/*
 * Extends BusinessResult with an error callback and stop and information flags. The copying
 * constructor carries over only message, code and level, so those new members keep their defaults.
 */
namespace TORMETO.EITool.Client
{
    using TORMETO.BaseFramework;
    using System;

    public class EInvoiceBusinessActionResult : BusinessResult
    {
        public System.Action ErrorAction { get; set; }
        public bool RequestsStop { get; set; }
        public bool IsInformation { get; set; }

        public EInvoiceBusinessActionResult()
        {
        }

        public EInvoiceBusinessActionResult(BusinessResult businessResult)
        {
            this.ErrorMessage = businessResult.ErrorMessage;
            this.ErrorCode = businessResult.ErrorCode;
            this.ErrorLevel = businessResult.ErrorLevel;
        }
    }
}
