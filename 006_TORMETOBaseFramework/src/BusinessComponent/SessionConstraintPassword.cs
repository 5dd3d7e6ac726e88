/*
 * Checks the supplied password for application-certified logons; OS-certified logons are skipped.
 * A missing user or a mismatch sets error 302 and writes a SystemLogOn message log. The message
 * chosen depends on whether the logon screen takes a typed user ID. The comparison goes through
 * FixedTimeEquals.
 */
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// パスワードが正しくないことを示す制約式です。
    /// </summary>
    internal class SessionConstraintPassword : IBusinessConstraint
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        internal const string ErrorCode = "302";
        internal const string ErrorMessage_UserSelect = "ログオンできません。もう一度パスワードを入力してください。";
        internal const string ErrorMessage_UserInput = "ログオンできません。ユーザーIDを確認して、もう一度パスワードを入力してください。";

        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// パスワードが正しくないことをチェックします。
        /// </summary>
        /// <param name="methodContext">ビジネスエンティティメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;

            // OS認証は認証情報がOSであるためスキップ
            if (beContext.Condition.AppCertify == ApplicationCertifyType.Application)
            {
                // correct starts as false, so a user that cannot be retrieved gets the same
                // password error as a wrong password.
                bool correct = false;

                if (beContext.RetrieveSystemUser())
                {
                    string dbPass = beContext.SystemUser.Password;
                    string inPass = beContext.Condition.Password;

                    if (FixedTimeEquals(dbPass, inPass))
                    {
                        correct = true;
                    }
                }

                if (!correct)
                {
                    string errorMessageUser = ErrorMessage_UserSelect;
                    // Unlike SessionConstraintExistUser, this loads public system info itself; if
                    // that load fails, the select-style message is used.
                    if (beContext.RetrievePublicSystemInfo() && beContext.PublicSystemInfo.LogOnStyle == LogOnUserInputType.Input)
                    {
                        errorMessageUser = ErrorMessage_UserInput;
                    }

                    // Neither message contains {0}, so SystemUserId is passed but never appears in
                    // the text.
                    string errorMessage = string.Format(errorMessageUser, beContext.SystemUserId);

                    // 業務エラーを設定
                    beContext.SetConstraintError(ErrorCode, errorMessage);

                    // システムログを設定
                    beContext.EntrySystemLog(OperationLogLevel.Message, OperationLogType.SystemLogOn
                        , "ログオンに失敗 (パスワードエラー)"
                        );
                }
            }
        }

        /// <summary>
        /// 内容によらず一定の時間で2つの文字列を比較します。
        /// </summary>
        private static bool FixedTimeEquals(string a, string b)
        {
            // If either string is null, the result is true only when both are null.
            if (a == null || b == null)
            {
                return a == b;
            }

            // The length difference is folded in first, and the loop covers only the shorter
            // length. Its time does not depend on where the first mismatch is. For "abc" vs "abd",
            // 0 | ('c' ^ 'd') = 7 gives false; for "ab" vs "abc", 2 ^ 3 = 1 already gives false.
            int diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }

            return diff == 0;
        }

        #endregion
    }
}
