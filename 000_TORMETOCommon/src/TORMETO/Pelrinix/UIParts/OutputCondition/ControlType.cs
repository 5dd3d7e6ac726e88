/*
 * Aliases share their values: SingeLimit is 1, Range and CodeFromTo are 2, and TextBox is 3.
 */
namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 検索条件の項目が表示する入力欄の種類です。呼び出し側が使う名前ごとに別名を持ちます。
    /// </summary>
    public enum ControlType
    {
        /// <summary>入力欄なし（指定なし）</summary>
        None = 0,
        /// <summary>
        /// NoLimit and Other are the same value 0 as None, so they compare equal and a switch
        /// cannot list them as separate cases.
        /// </summary>
        NoLimit = None,
        Other = None,

        /// <summary>コード（開始のみ）</summary>
        SingeLimit,

        /// <summary>コードの範囲（開始～終了、参照ボタン付き）</summary>
        Range,
        /// <summary>
        /// CodeFromTo equals Range, so code that tests for either one matches both.
        /// </summary>
        CodeFromTo = Range,

        /// <summary>文字列</summary>
        TextBox,

        /// <summary>文字列の範囲</summary>
        RangeTextBox,

        /// <summary>日付の範囲</summary>
        RangeDate,

        /// <summary>見出しのみ</summary>
        Label,
    }
}
