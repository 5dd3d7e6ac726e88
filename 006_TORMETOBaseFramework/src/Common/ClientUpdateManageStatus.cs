/*
 * Two states for client update management, NotUse 0 and Use 1.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// クライアント更新の管理状態です。
    /// </summary>
    public enum ClientUpdateManageStatus
    {
        NotUse = 0,
        Use = 1,
    }
}
