namespace TORMETO.BaseFramework.Updater
{
    /// <summary>更新プログラム（アップデーター）とフレームワークのつなぎです。</summary>
    public static class UpdaterIntegrator
    {
        /// <summary>更新プログラムのパッケージを展開する作業フォルダの名前（アプリケーションIDの下）。</summary>
        public static string GetUpdaterFolderName()
        {
            return "Updater";
        }
    }
}
