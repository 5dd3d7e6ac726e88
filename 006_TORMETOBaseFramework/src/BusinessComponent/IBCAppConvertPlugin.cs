namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// データ領域の変換プラグインインターフェイス。
    /// </summary>
    public interface IBCAppConvertPlugin
    {
        /// <summary>
        /// BCCommonDataArea.ConvertDataAreaから呼び出されます。
        /// </summary>
        /// <param name="beDataArea">
        /// 【参照】データ領域
        /// </param>
        /// <param name="version">
        /// 【参照】バージョン
        /// </param>
        void OnConvertDataArea(BECommonDataArea beDataArea, VersionSettings version);
    }
}
