namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力項目のデータ型です。
    /// </summary>
    public enum DataType
    {
        String,
        Number,
        Money,
        Date,
        Time,
        General,
    }
}
