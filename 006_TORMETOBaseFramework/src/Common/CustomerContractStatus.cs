/*
 * Contract states numbered 0 to 2, with Invalid as 0, the default value.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 顧客契約の状態です。
    /// </summary>
    public enum CustomerContractStatus
    {
        Invalid = 0,
        Valid = 1,
        /// <summary>技術サポートの契約</summary>
        Technical = 2,
    }
}
