namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ［PlugIn］データ領域拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppDataAreaPlugin
    {
        /// <summary>
        /// 基本情報の値を保持したオブジェクトを作成するために呼ばれます。
        /// BCCommonDataArea.MakeDataAreaInfoの中から呼び出されます。
        /// </summary>
        /// <param name="beDataArea">
        /// 【参照】データ領域
        /// </param>
        void OnMakeDataAreaInfo(BECommonDataArea beDataArea);
    }
}
