/*
 * Has only two members: None, the zero default, and NotSupported.
 */
namespace TORMETO.EITool
{
    /// <summary>
    /// 請求対象の識別子のスキームです。
    /// </summary>
    [None]
    [NotSupported]
    public enum InvoicedObject
    {
        None = 0,
        NotSupported,
    }
}
