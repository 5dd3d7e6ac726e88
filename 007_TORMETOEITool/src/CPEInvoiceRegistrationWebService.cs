/*
 * Subclass of CPEInvoiceRegistration that adds nothing and inherits every operation unchanged.
 */
namespace TORMETO.EITool
{
    internal class CPEInvoiceRegistrationWebService : CPEInvoiceRegistration
    {
    }
}
