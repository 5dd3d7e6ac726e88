/*
 * Blocks application-certified logons whose password validity period has run out (error 308).
 * OS-certified logons, built-in users and pure Connector1 accounts are exempt. The remaining
 * period comes from CalculateValidPasswordSpan.
 */
using System;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システムユーザーの有効なパスワードの期間が切れているため、
    /// アプリケーションを使用できないことを示す制約式です。
    /// </summary>
    internal class SessionConstraintPasswordEnabled : IBusinessConstraint
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        private const string ErrorCode = "308";
        private const string ErrorMessage = "新しいパスワードに変更する必要があるため、ログオンできません。";

        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// システムユーザーの有効なパスワードの期間が切れているため、
        /// アプリケーションを使用できないことをチェックします。
        /// </summary>
        /// <param name="methodContext">ビジネスエンティティメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // SystemUser is read without calling RetrieveSystemUser here, so an earlier step must
            // have loaded it; if it is null, the next line throws.
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;

            // ここは、ログイン時にSelectしたユーザアカウント
            SystemUserRole appUserRole = beContext.SystemUser.AppUserRole;
            // This is true only when Connector1 is the sole bit set; Connector1 combined with any
            // other role bit does not count.
            bool isConnector = ((appUserRole & SystemUserRole.Connector1) == SystemUserRole.Connector1
                && (appUserRole & (~SystemUserRole.Connector1)) == 0);

            // OS認証(アプリケーション認証以外)、ビルトインユーザー、連携専用ユーザーの場合、期限切れでも適用外
            if (beContext.Condition.AppCertify != ApplicationCertifyType.Application
                || beContext.SystemUser.IsBuiltin || isConnector)
            {
                return;
            }

            // Only the returned span decides the result: a remaining period of exactly zero
            // already fails, as does a negative one.
            bool isAvailable;

            // システムユーザーの有効なパスワードの期間を上限超過かどうか
            TimeSpan remaining = beContext.CalculateValidPasswordSpan(out isAvailable);

            // 有効なパスワードの残り期間が 0日 以下であれば ...
            if (remaining.Ticks <= 0)
            {
                // 業務エラーを設定
                beContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
        #endregion
    }
}
