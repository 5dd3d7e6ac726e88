// STAND-IN: the maker's support-password service (a password for support staff derived from the
// date). Its derivation is the maker's secret and is not part of this program, so no support
// password is ever produced here: FromDate returns an empty string, which the framework rejects.
// Nothing here lets anyone bypass sign-in.
using System;

namespace TORMETO.BaseFramework
{
    public static class SecurityUtility
    {
        /// <summary>サポート用の日付が今日の前後 1 日以内のとき true。</summary>
        public static bool ValidateDateRange(IntDate date)
        {
            if (date.IsEmpty())
            {
                return false;
            }
            DateTime day = date.ToDateTime();
            return Math.Abs((day - DateTime.Today).TotalDays) <= 1;
        }

        /// <summary>サポート用パスワードの元の文字列。この版には導出方法がないため常に空文字列（認証は拒否されます）。</summary>
        public static string FromDate(string appId, IntDate date)
        {
            return string.Empty;
        }
    }
}
