/*
 * Formats a due date together with a bill number or an electronic record number. Both go through
 * one private helper and differ only in the label placed before the number.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>
        /// 手形の期日と手形番号を「期日 No.番号」の形に編集します。期日も番号もなければ空文字です。
        /// </summary>
        public static string EditTegataNumber(BESysInfo sysInfo, IntDate kijitsu, string tegataNo)
        {
            return EditKijitsuNumber(sysInfo, kijitsu, "No.", tegataNo);
        }

        /// <summary>
        /// 電子記録債務の支払期日と記録番号を「期日 記録No.番号」の形に編集します。期日も番号もなければ空文字です。
        /// </summary>
        public static string EditKirokuNumber(BESysInfo sysInfo, IntDate kijitsu, string kirokuNo)
        {
            return EditKijitsuNumber(sysInfo, kijitsu, "記録No.", kirokuNo);
        }

        private static string EditKijitsuNumber(BESysInfo sysInfo, IntDate kijitsu, string label, string number)
        {
            // Both the Empty and None markers count as no date. Any other date follows the
            // company's era setting through kubun 1.
            string date = kijitsu == IntDate.Empty || kijitsu == IntDate.None ? string.Empty : EditDate(sysInfo.Nengo, 1, kijitsu);
            string no = string.IsNullOrEmpty(number) ? string.Empty : label + number;
            // Trim removes the joining space when either side is empty. For example, no date and
            // number 123 give "No.123".
            return (date + " " + no).Trim();
        }
    }
}
