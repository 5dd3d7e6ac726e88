namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力項目のデータ型です。
    /// </summary>
    public enum DataType
    {
        String,
        Number,
        Money,
        Date,
        Time,
        General,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>整数（数値）</summary>
        Integer = Number,
        Long = Number,
        /// <summary>印刷日時（日付）</summary>
        PrintDateTime = Date,

        // H7300 の名前（別名・別の版の値）：書式なしの文字
        None = String,
        // S5100 の名前（別名・別の版の値）
        Digit = Number,
        // H5100 の名前（別名・別の版の値）：文字、数値
        Text = String,
        Value = Number,
    }
}
