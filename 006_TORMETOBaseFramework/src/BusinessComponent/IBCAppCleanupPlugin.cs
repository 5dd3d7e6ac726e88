namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システム領域、又はデータ領域を切替えて、データ領域選択するときの初期化時、データ領域管理の画面(終了を押された時)に
    /// システムの一時データ、又はデータ領域の一時データをクリアするプラグインインターフェイス。
    /// </summary>
    public interface IBCAppCleanupPlugin
    {
        /// <summary>
        /// システムの一時データをクリアする。
        /// </summary>
        void OnCleanupSystemTemporaries();

        /// <summary>
        /// データ領域の一時データをクリアする。
        /// </summary>
        void OnCleanupDataAreaTemporaries(string userId, string dataArea);
    }
}
