namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システム領域情報の一括再構築&amp;クリアのプラグインインターフェイス。
    /// </summary>
    public interface IBCAppSystemCleanupPlugin
    {
        /// <summary>
        ///  BCCommonSystem.CleanupSystemData()から呼び出される一括再構築&amp;クリアのプラグインインターフェイス。
        /// </summary>
        BusinessResult OnCleanupSystem(string appId, string unitId);
    }
}
