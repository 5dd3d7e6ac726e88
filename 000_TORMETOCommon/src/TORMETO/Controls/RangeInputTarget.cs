namespace TORMETO.Controls
{
    /// <summary>
    /// 範囲入力の対象
    /// </summary>
    public enum RangeInputTarget
    {
        None,
        From,
        To,
        Both,
        FromTo = Both,
    }
}
