namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ［PlugIn］データ領域の消去拡張プラグインインターフェイス。
    /// </summary>
    public interface IBCAppDataAreaErasurePlugin
    {
        /// <summary>データ領域一覧の消去のプラグイン処理時に呼ばれます。</summary>
        /// <param name="database">対象データベース名</param>
        BusinessResult OnEraseExtendDataArea(string database);
    }
}
