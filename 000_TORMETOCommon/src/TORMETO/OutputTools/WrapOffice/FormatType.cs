namespace TORMETO.OutputTools.WrapOffice
{
    /// <summary>
    /// セルの表示形式です（General は標準、Numeric は数値）。
    /// </summary>
    public enum FormatType
    {
        General,
        Numeric,
    }
}
