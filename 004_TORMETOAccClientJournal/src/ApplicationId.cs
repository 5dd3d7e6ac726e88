namespace TORMETO.Acc.Client.Journal
{
    /// <summary>
    /// アプリケーション ID（ApplicationConfig.AppId の値、設定 AppId）です。
    /// </summary>
    public static class ApplicationId
    {
        /// <summary>Psc20（設定ファイルの AppId、デザイナーで使う ID）</summary>
        public const string Psc20 = "Psc20";
    }
}
