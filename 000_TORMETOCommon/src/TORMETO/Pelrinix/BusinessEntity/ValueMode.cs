/*
 * How a matrix report cell shows its value. An unvalued member takes the previous member's value
 * plus one, so Yominashi becomes 1 after NotOutputValue (0) and Existed becomes 2 after
 * OnlyOutputPersent.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 行列表の値の出し方です（呼び名が違うものは別名です）。
    /// </summary>
    public enum ValueMode
    {
        /// <summary>値がない（出さない）</summary>
        Unexisted,
        /// <summary>出さない（印刷での呼び名）</summary>
        NotOutputValue = Unexisted,
        /// <summary>読みなし（率の記号だけ出す）</summary>
        Yominashi,
        /// <summary>記号だけ出す（印刷での呼び名）</summary>
        OnlyOutputPersent = Yominashi,
        /// <summary>値を出す</summary>
        Existed,
        /// <summary>値を出す（印刷での呼び名）</summary>
        OutputValue = Existed,
        /// <summary>値を出す（画面での呼び名）</summary>
        InputValue = Existed,
        // S4D00 の名前（別名・別の版の値）
        None = Unexisted, Empty = Unexisted,
        /// <summary>
        /// Every alias from here equals 0, 1 or 2.
        /// </summary>
        SuffixOnly = Yominashi,
        Value = Existed, Numeric = Existed,
    }
}
