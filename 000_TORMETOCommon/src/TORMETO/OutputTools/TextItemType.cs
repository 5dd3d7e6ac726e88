/*
 * Two kinds of column, String and Number; each alias shares one of the two values, so
 * Enum.ToString may return any of the alias names.
 */
namespace TORMETO.OutputTools
{
    /// <summary>
    /// テキスト ファイルに出力する項目の種類です。文字の項目は左詰め、数値の項目は右詰めで書きます。
    /// 呼び出し元が同じ種類を別の名前で呼ぶので、別名は同じ値です。
    /// </summary>
    public enum TextItemType
    {
        /// <summary>文字</summary>
        String = 0,
        Text = String,
        Normal = String,
        Char = String,
        Code = String,

        /// <summary>数値</summary>
        Number = 1,
        Numeric = Number,
        Numerics = Number,
        Int = Number,
        Integer = Number,
    }
}
