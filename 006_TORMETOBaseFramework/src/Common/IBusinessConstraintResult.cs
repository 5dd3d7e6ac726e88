/*
 * Exposes the business status that a constraint check produced.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 制約の確認の結果です。
    /// </summary>
    public interface IBusinessConstraintResult
    {
        BusinessStatus Status { get; }
    }
}
