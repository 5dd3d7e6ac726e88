namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログの１行（項目または項目のグループ）です。
    /// </summary>
    public interface IPelrinixOutputDigitsItem
    {
        /// <summary>並び順（コントローラが設定値を読み戻すキー）</summary>
        int Index { get; }

        /// <summary>ダイアログに出す項目名</summary>
        string Caption { get; }
    }
}
