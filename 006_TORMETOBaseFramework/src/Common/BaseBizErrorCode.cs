namespace TORMETO.BaseFramework
{
    /// <summary>フレームワークの処理が返す結果コードです。</summary>
    public static class BaseBizErrorCode
    {
        /// <summary>成功（データベースの状態ではオンライン）。</summary>
        public const int Success = 0;
    }
}
