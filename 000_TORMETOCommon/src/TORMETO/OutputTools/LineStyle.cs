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
    }
}
