/*
 * Has only two members: None, the zero default, and NotSupported.
 */
namespace TORMETO.EITool
{
    /// <summary>
    /// 添付書類のMIMEタイプです。
    /// </summary>
    [None]
    [NotSupported]
    public enum MediaType
    {
        None = 0,
        NotSupported,
    }
}
