namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 表示桁数の設定画面に出す案内です。
    /// </summary>
    public static class InformationMessages
    {
        /// <summary>「その他」の行の案内</summary>
        public const string Sonota = "「その他」は、表示桁数を設定しない項目の印字桁数です。";
    }
}
