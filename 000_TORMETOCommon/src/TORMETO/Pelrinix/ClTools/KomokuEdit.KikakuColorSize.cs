/*
 * Joins a product's spec, colour and size into one line for printing or screens. It also formats
 * heading dates, with choices for era, separators and leading zeros. The date method builds a
 * composite format string of {0:...} items for the chosen style and passes it to IntDate's era or
 * Gregorian formatter.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 商品の規格・型番／色／サイズと、見出しの日付の編集です。
    /// </summary>
    public static partial class KomokuEdit
    {
        /// <summary>
        /// 条件で出力する規格・型番、色、サイズを、空でないものだけ全角空白で区切って繋げます（印刷用）。
        /// </summary>
        public static string EditKikakuColorSize(string kikaku, string color, string size, IKikakuColorSizeCondition condition)
        {
            List<string> parts = new List<string>();
            // A part counts only when the condition selects it and it is non-empty. The trim runs
            // after the empty check, so an all-space value still adds a part and its separator.
            if (condition.IsKikaku && !string.IsNullOrEmpty(kikaku)) parts.Add(kikaku.TrimEnd());
            if (condition.IsColor && !string.IsNullOrEmpty(color)) parts.Add(color.TrimEnd());
            if (condition.IsSize && !string.IsNullOrEmpty(size)) parts.Add(size.TrimEnd());
            return string.Join("　", parts);
        }

        /// <summary>
        /// 画面に出す規格・型番／色／サイズの文字列です（印刷と同じ並びと区切り）。
        /// </summary>
        public static string GetDisplayStringKikakuColorSize(string kikaku, string color, string size, IKikakuColorSizeCondition condition)
        {
            // Reuses the print formatting so screen and paper show the same text.
            return EditKikakuColorSize(kikaku, color, size, condition);
        }

        /// <summary>
        /// 日付を見出し用に編集します。
        /// </summary>
        /// <param name="nengo">年号の表示（システム管理情報）</param>
        /// <param name="kubun">0 は西暦、それ以外は年号の表示に従います</param>
        /// <param name="date">日付</param>
        /// <param name="style">表示形式</param>
        /// <param name="kanji">true なら区切りを「年月日」で書きます</param>
        /// <param name="zeroSuppress">true なら月日の先頭の 0 を書きません</param>
        public static string EditDate(NengoMode nengo, int kubun, IntDate date, DateDisplayStyle style, bool kanji, bool zeroSuppress)
        {
            if (date.IsEmpty())
            {
                return string.Empty;
            }
            // The era is used only when kubun is non-zero and the company setting, compared as a
            // KoyomiMode, is not Gregorian.
            bool wareki = kubun != 0 && (KoyomiMode)nengo != KoyomiMode.Seireki;
            // %M and %d are single-character custom specifiers that give 3 instead of 03. The % is
            // needed because a lone M or d would be read as a standard format.
            string month = zeroSuppress ? "{0:%M}" : "{0:MM}";
            string day = zeroSuppress ? "{0:%d}" : "{0:dd}";
            // gg is the era name and yy is the year within the era, so an era year needs both.
            string year = wareki ? "{0:gg}{0:yy}" : "{0:yyyy}";
            string format;
            switch (style)
            {
                case DateDisplayStyle.YearMonth:
                    format = kanji ? year + "年" + month + "月" : year + "/" + month;
                    break;
                case DateDisplayStyle.Year:
                    format = kanji ? year + "年" : year;
                    break;
                case DateDisplayStyle.Month:
                    format = kanji ? month + "月" : month;
                    break;
                default:
                    // Any style not listed, including the full date, gives year, month and day.
                    // With kanji and zero suppression, March 5 shows as …年3月5日.
                    format = kanji ? year + "年" + month + "月" + day + "日" : year + "/" + month + "/" + day;
                    break;
            }
            return wareki ? date.ToWarekiString(format) : date.ToSeirekiString(format);
        }
    }
}
