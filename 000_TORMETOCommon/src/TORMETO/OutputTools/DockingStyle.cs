namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力項目の寄せ方です。
    /// </summary>
    public enum DockingStyle
    {
        None,
        Near,
        Center,
        Far,
        Fill,
    }
}
