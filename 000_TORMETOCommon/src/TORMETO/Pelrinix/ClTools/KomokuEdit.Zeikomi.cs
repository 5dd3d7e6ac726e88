/*
 * Small display helpers: a tax-included marker after amounts, a tax rate without the percent sign
 * that puts the reduced-rate mark in front, and a spec/colour/size join for screens that uses no
 * condition.
 */
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 税込の印と税率の編集です。
    /// </summary>
    public static partial class KomokuEdit
    {
        /// <summary>
        /// 金額の後ろに税込の印（*）を付けます。印を付けないときも桁が揃うよう空白を付けます。
        /// </summary>
        public static string EditZeikomiMark(string text, bool isZeikomi)
        {
            // Always adds exactly one character, so marked and unmarked amounts have equal width.
            return (text ?? string.Empty) + (isZeikomi ? "*" : " ");
        }

        /// <summary>
        /// 税率を「%」なしで編集し、軽減税率なら印を前に付けます。
        /// </summary>
        public static string EditZeiSyubetsuWithoutPercent(decimal zeiRitsu, TaxKind zeiSyubetsu, string keigenMark)
        {
            string text = zeiRitsu.ToString("0.##");
            // Unlike EditZeiSyubetsu, this puts the mark before the number and treats a null mark
            // as empty.
            return zeiSyubetsu == TaxKind.Keigen ? (keigenMark ?? string.Empty) + text : text;
        }

        /// <summary>
        /// 規格・型番、色、サイズを、空でないものだけ全角空白で区切って繋げます（画面用、すべて出します）。
        /// </summary>
        public static string EditKikakuColorSize(string kikaku, string color, string size)
        {
            // The empty check runs before the trim, so an all-space part still adds a separator.
            return string.Join("　", new[] { kikaku, color, size }.Where(s => !string.IsNullOrEmpty(s)).Select(s => s.TrimEnd()));
        }
    }
}
