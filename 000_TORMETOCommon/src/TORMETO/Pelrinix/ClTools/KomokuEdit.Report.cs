/*
 * Holds the central date and label formatting that the other parts use. All the EditDate overloads
 * here lead to the IntDate-and-style version, which chooses era or Gregorian and a format for the
 * style. The period editor builds on it, padding empty ends and adding a blank era field in
 * Gregorian mode so columns line up. There are also helpers for item names and department group
 * codes.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>
        /// コードと名称を「コード（項目のコード桁数に揃える）＋空白２つ＋名称」に編集します。
        /// </summary>
        public static string EditCode(KomokuID id, BESysInfo sysInfo, string code, string mei)
        {
            return EditCode(id, sysInfo, code, mei, null);
        }

        /// <summary>
        /// 日付を表示用に編集します。空の日付は空文字です。
        /// </summary>
        /// <param name="nengo">年号の表示（システム管理情報）</param>
        /// <param name="kubun">0 は西暦、それ以外は年号の表示に従います</param>
        /// <param name="date">日付</param>
        /// <param name="style">表示形式</param>
        public static string EditDate(NengoMode nengo, int kubun, IntDate date, DateDisplayStyle style)
        {
            if (date.IsEmpty())
            {
                return string.Empty;
            }
            // Era output needs both a non-zero kubun and a company setting other than Gregorian.
            // kubun 0 always gives Gregorian.
            bool wareki = kubun != 0 && (KoyomiMode)nengo != KoyomiMode.Seireki;
            string format;
            switch (style)
            {
                case DateDisplayStyle.YearMonth:
                    // The era formats are written as composite {0:...} items and the Gregorian
                    // ones as plain patterns, and each goes only to its own IntDate method.
                    format = wareki ? "{0:gg}{0:yy}/{0:MM}" : "yyyy/MM";
                    break;
                case DateDisplayStyle.Year:
                    format = wareki ? "{0:gg}{0:yy}" : "yyyy";
                    break;
                case DateDisplayStyle.Month:
                    // Month has no year part, so one pattern serves both calendars.
                    format = "MM";
                    break;
                default:
                    format = wareki ? "{0:gg}{0:yy}/{0:MM}/{0:dd}" : "yyyy/MM/dd";
                    break;
            }
            try
            {
                return wareki ? date.ToWarekiString(format) : date.ToSeirekiString(format);
            }
            catch (ArgumentException)
            {
                // If formatting throws ArgumentException, the full Gregorian yyyy/MM/dd is
                // returned whatever the style, so a year-month request can come back as a full
                // date.
                return date.ToSeirekiString("yyyy/MM/dd");
            }
        }

        /// <summary>日付（年月日）を表示用に編集します。</summary>
        public static string EditDate(NengoMode nengo, int kubun, IntDate date)
        {
            // The style defaults to full year-month-day.
            return EditDate(nengo, kubun, date, DateDisplayStyle.YearMonthDay);
        }

        /// <summary>日付（yyyyMMdd の数）を表示用に編集します。</summary>
        public static string EditDate(NengoMode nengo, int kubun, int date)
        {
            return EditDate(nengo, kubun, new IntDate(date), DateDisplayStyle.YearMonthDay);
        }

        /// <summary>日付（yyyyMMdd の文字列）を表示用に編集します。数でない文字列はそのまま返します。</summary>
        public static string EditDate(NengoMode nengo, int kubun, string date)
        {
            int value;
            // Numeric text goes through the int overload. Other text is returned unchanged, and
            // null becomes empty.
            return int.TryParse(date, out value) ? EditDate(nengo, kubun, value) : (date ?? string.Empty);
        }

        /// <summary>
        /// 期間を「開始 ～ 終了」に編集します。終了が空なら「開始 ～」です。開始も終了も空なら、日付の幅の空白で「～」を挟みます。
        /// 西暦では先頭に年号の欄（空白４桁）を置きます（見出しは西暦のときその欄を削って和暦と幅を揃えます）。
        /// </summary>
        public static string EditDateFromTo(NengoMode nengo, IntDate from, IntDate to)
        {
            // In Gregorian mode, four spaces fill the era field so Gregorian and era periods have
            // equal width. In era mode no field is added.
            string nengoField = (KoyomiMode)nengo == KoyomiMode.Seireki ? string.Empty.PadLeft(4) : string.Empty;
            if (from.IsEmpty() && to.IsEmpty())
            {
                // The blank width is measured from 2000-01-01 formatted the same way, so it
                // matches the length of a real date under the current setting.
                string blank = string.Empty.PadLeft(EditDate(nengo, 1, new IntDate(20000101)).Length);
                return nengoField + blank + " ～ " + blank;
            }
            // Trim removes the spaces around ～ when an end is empty, so a start alone gives "start
            // ～". The era field is added after the trim, so it is kept.
            return nengoField + (EditDate(nengo, 1, from) + " ～ " + EditDate(nengo, 1, to)).Trim();
        }

        /// <summary>
        /// 項目（キー）の名称を編集します。
        /// </summary>
        /// <param name="id">項目ID</param>
        /// <param name="sysInfo">システム管理情報（項目の名称）</param>
        /// <param name="withBetsu">true なら「○○別」にします</param>
        public static string EditBunruiId(KomokuID id, BESysInfo sysInfo, bool withBetsu)
        {
            string name = sysInfo.GetName(id, false);
            if (string.IsNullOrEmpty(name))
            {
                // Falls back to the enum member's name when the system info has no configured
                // name.
                name = id.ToString();
            }
            return withBetsu ? name + "別" : name;
        }

        /// <summary>
        /// 部門グループのコードと名称を「コード（部門の桁数に揃える）＋空白２つ＋名称」に編集します。
        /// </summary>
        public static string EditFormBumonGroupCode(int bumonKeta, string code, string mei)
        {
            // A null code or name is treated as empty, and TrimEnd drops the padding when the name
            // is empty. For example, bumonKeta 4, "12" and "Sales" give "12    Sales".
            return ((code ?? string.Empty).PadRight(bumonKeta) + "  " + (mei ?? string.Empty)).TrimEnd();
        }
    }
}
