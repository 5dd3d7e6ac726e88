/*
 * Adds a typed Target to the e-invoice action result, limited to reference types. The copying
 * constructor takes only message, code and level, so Target stays null.
 */
namespace TORMETO.EITool.Client
{
    using TORMETO.BaseFramework;

    public class EInvoiceBusinessActionResult<T> : EInvoiceBusinessActionResult where T: class
    {
        public T Target { get; set; }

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
