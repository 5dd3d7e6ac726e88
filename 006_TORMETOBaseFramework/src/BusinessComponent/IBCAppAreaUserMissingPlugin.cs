namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ［PlugIn］ Missingデータ領域の利用者拡張プラグインインターフェイス。
    /// </summary>
    public interface IBCAppAreaUserMissingPlugin
    {
        /// <summary>削除される利用者を羅線消去する時に呼び出されます。
        /// BCCommonAreaUser.EraseMissingUser()の中から呼び出されます。
        /// </summary>
        /// <param name="beMissingAreaUser">
        /// 【参照】Missing利用者
        /// </param>
        BusinessResult OnMissingAreaUserErasing(BECommonAreaUser beMissingAreaUser);
    }
}
