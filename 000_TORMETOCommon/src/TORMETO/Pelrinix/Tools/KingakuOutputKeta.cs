/*
 * Lists three digit settings in the order of the condition screen, with other names as aliases of
 * the same three values.
 */
namespace TORMETO.Pelrinix.Tools
{
    /// <summary>
    /// 金額の出力桁数です（条件画面の選択肢の順：兆、億、億未満）。
    /// </summary>
    public enum KingakuOutputKeta
    {
        /// <summary>兆の桁まで</summary>
        Joku = 0,
        /// <summary>兆の桁まで（レイアウトでの呼び名）</summary>
        Comma2Keta = Joku,
        /// <summary>億の桁まで</summary>
        Yoku = 1,
        /// <summary>億の桁まで（レイアウトでの呼び名）</summary>
        Comma1Keta = Yoku,
        /// <summary>億未満</summary>
        Okuijo = 2,
        /// <summary>億未満（レイアウトでの呼び名）</summary>
        Comma3Keta = Okuijo,
        // S4D00 の名前（別名・別の版の値）：10桁（十億以上）、9桁（十億未満）、8桁（一億未満）
        Ju = Joku, KETA_ARI = Joku,
        /// <summary>
        /// Aliases compare equal: Kyu, TRUNCATION, Comma1Keta and Yoku are all 1, so a stored value
        /// cannot tell which name was used.
        /// </summary>
        Kyu = Yoku, TRUNCATION = Yoku,
        Hachi = Okuijo, KETA_NASI = Okuijo,
    }
}
