/*
 * Versions of the e-invoice specification, with 0 meaning unsupported.
 */
namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイス仕様の版です。
    /// </summary>
    public enum SpecificationVersion
    {
        NotSupported = 0,
        /// <summary>
        /// Members after NotSupported take the values 1 through 4 in this order.
        /// </summary>
        Invoice10,
        Invoice101,
        SelfBilling09,
        SelfBilling10,
    }
}
