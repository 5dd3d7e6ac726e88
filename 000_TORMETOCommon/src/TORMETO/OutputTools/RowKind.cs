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
    }
}
