namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// テキスト ファイルの項目の種類です。
    /// </summary>
    public enum TextItemType
    {
        /// <summary>文字列</summary>
        String,
        /// <summary>テキスト</summary>
        Text,
        /// <summary>数値</summary>
        Number,
        /// <summary>日付（yyyyMMdd の数字）</summary>
        Date,
        /// <summary>金額</summary>
        Money,
        /// <summary>16 ビット整数</summary>
        Short,
        /// <summary>32 ビット整数</summary>
        Int,
    }
}
