namespace TORMETO.OutputTools
{
    /// <summary>
    /// 行タイプの種類です。
    /// </summary>
    public enum RowKind
    {
        Header,
        Caption,
        Details,
        Footer,
        // H7A00 の名前（別名・別の版の値）
        /// <summary>明細の行の別の名前</summary>
        Cell = Details,
        Body = Details,
    }
}
