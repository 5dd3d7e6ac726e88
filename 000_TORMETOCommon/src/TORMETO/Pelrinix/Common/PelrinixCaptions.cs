namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の画面で共通に使う見出しの文字です。
    /// </summary>
    public static class PelrinixCaptions
    {
        /// <summary>条件画面のデータ（ファイル）作成ボタンのアクセスキー</summary>
        public const string MNEMONIC_FD = "F";
    }
}
