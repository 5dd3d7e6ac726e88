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
    }
}
