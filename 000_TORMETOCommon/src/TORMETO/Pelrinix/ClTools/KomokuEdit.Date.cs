using System;
using System.Globalization;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 日付と分類項目の名前の編集です。
    /// </summary>
    public static partial class KomokuEdit
    {
        /// <summary>日付の種類：年月</summary>
        private const short DateTypeYearMonth = 0;

        /// <summary>
        /// 日付（yyyyMMdd、年月なら yyyyMM）を会社の暦で編集します。西暦は「2024/04/01」、和暦は元号の頭文字と
        /// ２桁の年で「R06/04/01」です。種類 0 は年月、それ以外は年月日です。0 は空文字です。
        /// </summary>
        public static string EditDate(NengoMode nengo, short type, int date)
        {
            if (date == 0)
            {
                return string.Empty;
            }
            bool yearMonth = type == DateTypeYearMonth;
            int year, month, day;
            if (date < 1000000)
            {
                year = date / 100;
                month = date % 100;
                day = 1;
            }
            else
            {
                year = date / 10000;
                month = date / 100 % 100;
                day = date % 100;
            }
            string yearText;
            if ((KoyomiMode)nengo == KoyomiMode.Seireki)
            {
                yearText = year.ToString("0000", CultureInfo.InvariantCulture);
            }
            else
            {
                JapaneseCalendar calendar = new JapaneseCalendar();
                DateTime value = new DateTime(year, month, day);
                int era = calendar.GetEra(value);
                CultureInfo japanese = new CultureInfo("ja-JP");
                japanese.DateTimeFormat.Calendar = calendar;
                yearText = japanese.DateTimeFormat.GetAbbreviatedEraName(era) + calendar.GetYear(value).ToString("00", CultureInfo.InvariantCulture);
            }
            string text = yearText + "/" + month.ToString("00", CultureInfo.InvariantCulture);
            return yearMonth ? text : text + "/" + day.ToString("00", CultureInfo.InvariantCulture);
        }

        /// <summary>日付（yyyyMMdd）を会社の暦で編集します（表示の形は年月日）。</summary>
        public static string EditDate(NengoMode nengo, short type, int date, DateDisplayStyle style)
        {
            return EditDate(nengo, style == DateDisplayStyle.YearMonth ? DateTypeYearMonth : type, date);
        }

        /// <summary>日付の文字列（yyyyMMdd、yyyyMM）を会社の暦で編集します。数でなければそのまま返します。</summary>
        public static string EditDate(NengoMode nengo, short type, string date)
        {
            int value;
            return int.TryParse(date, NumberStyles.None, CultureInfo.InvariantCulture, out value) ? EditDate(nengo, type, value) : (date ?? string.Empty);
        }

        /// <summary>期間（開始～終了）を会社の暦の年月日で編集します。</summary>
        public static string EditDateFromTo(NengoMode nengo, IntDate from, IntDate to)
        {
            return EditDateFromTo(nengo, 1, from, to);
        }

        /// <summary>期間（開始～終了）を会社の暦で編集します（種類 0 は年月）。ない側は空白です。</summary>
        public static string EditDateFromTo(NengoMode nengo, int type, IntDate from, IntDate to)
        {
            string fromText = EditDate(nengo, (short)type, (int)from);
            string toText = EditDate(nengo, (short)type, (int)to);
            int width = Math.Max(fromText.Length, toText.Length);
            return fromText.PadLeft(width) + " ～ " + toText.PadRight(width);
        }

        /// <summary>
        /// 分類項目の名前（会社ごとに設定された呼び名）を返します。
        /// </summary>
        /// <param name="id">分類項目</param>
        /// <param name="sysInfo">システム管理情報</param>
        /// <param name="trim">true なら前後の空白を除きます（false なら名前の最も長いものに揃えます）</param>
        public static string EditBunruiId(KomokuID id, BESysInfo sysInfo, bool trim)
        {
            string name = sysInfo.GetName(id, !trim);
            return trim ? name.Trim() : name;
        }

        /// <summary>部門（グループ）のコード（部門の桁数に揃える）と名前を編集します。</summary>
        public static string EditFormBumonGroupCode(int bumonKeta, string code, string name)
        {
            return ((code ?? string.Empty).PadRight(bumonKeta) + "  " + (name ?? string.Empty)).TrimEnd();
        }
    }
}
