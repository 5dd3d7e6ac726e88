/*
 * Lists the two unit settings, whole yen and thousands, in the condition screen's order, with
 * alias names.
 */
namespace TORMETO.Pelrinix.Tools
{
    /// <summary>
    /// 金額の出力単位です（条件画面の選択肢の順：一円単位、千円単位）。
    /// </summary>
    public enum KingakuOutputTani
    {
        /// <summary>一円単位</summary>
        Yen = 0,
        /// <summary>千円単位</summary>
        Thousands = 1,
        /// <summary>千円単位（印刷での呼び名）</summary>
        OutputTaniisen = Thousands,
        /// <summary>千円単位（レイアウトでの呼び名。桁数の指定によらず３桁区切りの幅）</summary>
        Tax = Thousands,
        // S4D00 の名前（別名・別の版の値）
        Ichi = Yen,
        /// <summary>
        /// Each alias on this line equals Thousands, value 1, so any of them matches the same case.
        /// </summary>
        Sen = Thousands, Thousand = Thousands, TANI_ARI = Thousands,
    }
}
