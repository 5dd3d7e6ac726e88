namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 行番号を文字にする目的です。
    /// </summary>
    public enum LineNumberFormatPurpose
    {
        /// <summary>一覧の行番号の列</summary>
        Column = 0,
        /// <summary>メニュー</summary>
        Menu,
    }
}
