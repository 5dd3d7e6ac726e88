/*
 * Display style of the journal entry grid. Every name is an alias of either Normal (0) or V12 (1),
 * so code compares by value and any alias works in a switch or comparison.
 */
namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 仕訳の入力表の表示形式です（表示メニューの「標準」と「V12」）。
    /// 画面ごとに同じ形式を別の名前で呼ぶので、別名は同じ値を持ちます。
    /// 標準は 1 仕訳 2 段でコードを表示し、V12 は 1 仕訳 1 行で名称を表示します（部門を管理するときは 4 段）。
    /// </summary>
    public enum DisplaySlipStyle
    {
        /// <summary>標準（コード表示、2 段）</summary>
        Normal = 0,
        /// <summary>
        /// All of these equal Normal. Because several names share a value, Enum.ToString or GetName
        /// on 0 may return any one of them, so the returned name is not a reliable key.
        /// </summary>
        DisplayNormal = Normal, V11_Original = Normal, Input = Normal, OlineOnly = Normal, Single = Normal,
        BySlip = Normal, Code = Normal, CodeStyle = Normal, Narrow = Normal, Plain = Normal, Traditional = Normal,
        DisplayTwoRow = Normal, TwoRowsDisplay = Normal, GENERAL_0 = Normal, Standard = Normal, STANDARD = Normal,
        Default = Normal, List = Normal, CompactSlip = Normal, _2Line = Normal, KanaStyle = Normal, Slip = Normal,
        People = Normal, Old = Normal, UpDown = Normal, SimpleSlipStyle = Normal, Simple = Normal, SingleSlip = Normal,
        OnlyData = Normal, Moneyfwd = Normal, Master = Normal,

        /// <summary>V12（名称表示、1 行）</summary>
        V12 = 1,
        /// <summary>
        /// All of these equal V12 (1), with the same naming caveat for ToString as the Normal
        /// aliases.
        /// </summary>
        DisplayV12 = V12, V12Style = V12, V12_Original = V12, SpecForm = V12, V11 = V12, Online = V12, Detail = V12,
        Full = V12, FullRow = V12, Double = V12, ByLine = V12, Name = V12, NameStyle = V12, Wide = V12, WithBu = V12,
        Staggered = V12, DisplaySingleRow = V12, GENERAL_1 = V12, SlipInput = V12, VerticalLines = V12, Style1 = V12,
        ON = V12, Each = V12, Xcom = V12, Zei = V12, New = V12, LeftRight = V12, BusinessSlipStyle = V12,
        Gaibu = V12, Line1 = V12,
        // A260 の名前（別名・別の版の値）
        標準 = Normal, 従来Ver12 = V12,
    }
}
