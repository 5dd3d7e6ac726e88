/*
 * Names which end of a range an input applies to; aliases share values, so FromTo equals Both.
 */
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

        // 呼び出し側が使う別名
        Current = From,
        FromOnly = From,
        ToOnly = To,
    }
}
