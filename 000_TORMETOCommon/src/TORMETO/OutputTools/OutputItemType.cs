/*
 * Kinds of items a layout can output: data values, built-in items, fixed text and shapes. The
 * aliases share the value of BusinessValue, BuildInItem or FixText, so a switch on the value
 * treats each alias exactly like its target.
 */
namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力項目の種類です。
    /// </summary>
    public enum OutputItemType
    {
        /// <summary>業務データの値</summary>
        BusinessValue,
        /// <summary>ビルトイン項目（ページ、印刷日時など）</summary>
        BuildInItem,
        /// <summary>固定文字列</summary>
        FixText,
        Line,
        /// <summary>右上がりの線</summary>
        LineRightUp,
        Rectangle,
        Circle,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>ビルトイン項目（会社名・ページ・印刷日時・出力者）の別の名前</summary>
        Data = BuildInItem,
        Field = BuildInItem,
        Item = BuildInItem,
        /// <summary>業務データの値の別の名前</summary>
        Variable = BusinessValue,
        String = BusinessValue,
        /// <summary>固定文字列の別の名前</summary>
        FixedText = FixText,
        Fix = FixText,
    }
}
