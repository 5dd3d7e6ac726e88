/*
 * Puts the tax rate into total-row captions.
 */
namespace TORMETO.Pelrinix.ClTools
{
    public static partial class ClTool
    {
        /// <summary>
        /// 合計行の見出しの「#」（合計行の設定が税率を代入する印）を税率（例 10%）に置き換えます。「#」のない見出しは見出しの前に税率を付けます。
        /// </summary>
        public static string ReplaceZeiritsuCaption(string caption, decimal zeiRitsu)
        {
            // "0.#" drops a zero fraction, so 10 gives 10% and 8.5 gives 8.5%.
            string rate = zeiRitsu.ToString("0.#") + "%";
            caption = caption ?? string.Empty;
            // "#計" becomes "10%計"; a caption without # becomes "10%" followed by the caption.
            return caption.Contains("#") ? caption.Replace("#", rate) : rate + caption;
        }
    }
}
