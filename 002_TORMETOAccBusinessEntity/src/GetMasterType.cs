/*
 * Internal selector of four master kinds, implicitly numbered 0 to 3.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// マスタ種別（内部クラス）
    /// </summary>
    internal enum GetMasterType
    {
        Mgr,
        MgrGroup,
        Bu,
        BuGroup,
    }
}
