namespace TORMETO.OutputTools
{
    /// <summary>
    /// 罫線の種類です。
    /// </summary>
    public enum LineStyle
    {
        None,
        Single,
        DoubleInner,
        /// <summary>出力項目の指定に従う一重線</summary>
        VariableSingle,
        /// <summary>出力項目の指定に従う二重線</summary>
        VariableDoubleInner,
        /// <summary>最終行の締め線</summary>
        FinalLine,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>一重線の別の名前</summary>
        Solid = Single,
        Normal = Single,
    }
}
