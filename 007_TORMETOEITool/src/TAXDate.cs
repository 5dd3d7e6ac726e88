namespace TORMETO.EITool
{
    /// <summary>
    /// 課税基準日のコードです。
    /// </summary>
    [None]
    public enum TAXDate
    {
        None = 0,
    }
}
