/*
 * Carries the usage status of a license handed out by the license server.
 */
namespace TORMETO.Subscription
{
    /// <summary>
    /// ライセンス管理サーバーが割り当てたライセンスです。
    /// </summary>
    public class LMLicense
    {
        public LMLicenseUsageStatus UsageStatus { get; set; }
    }
}
