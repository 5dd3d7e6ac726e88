namespace TORMETO.OutputTools
{
    /// <summary>
    /// Excel出力時の罫線の出し方です。
    /// </summary>
    public enum ExcelBorderOutputMethod
    {
        None,
    }
}
