/*
 * Success is a const alias, so its value is compiled into every caller.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務結果の状態（<see cref="BusinessStatus"/>）を比べるときの名前です。
    /// </summary>
    public static class BusinessResultStatus
    {
        public const BusinessStatus Success = BusinessStatus.Success;
    }
}
