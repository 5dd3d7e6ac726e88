/*
 * Area-user constraint that records error 300, naming the user, when the processed Source user is
 * at SystemAdmin level and the caller lacks SystemAdmin authority. The flag isSysAdmin works as a
 * pass flag: it is set either when Source is not a system admin or when the caller's authority is
 * SystemAdmin.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 領域ユーザー情報制約「システム管理者は削除できない」クラスです。
    /// </summary>
    /// <remarks>
    /// 指定したユーザーがシステム管理者であれば、システム管理者に変更はできません。
    ///
    /// 「このクラスでは、指定したユーザーがシステム管理者かどうかだけをチェックし、
    /// システムユーザーや領域ユーザーを操作する権限があるかどうかはここでは制約を追加しません」
    /// という説明の上で制約をメソッドコンテキストに追加してください。
    /// </remarks>
    internal class AreaUserConstraintSysAdminCantDisable : IBusinessConstraint
    {
        /// <summary>
        /// 制約エラー時のエラーコードです。
        /// </summary>
        private const string ErrorCode = "300";

        /// <summary>
        /// 制約エラー時のエラーメッセージです。
        /// </summary>
        private const string ErrorMessage
            = "領域ユーザー '{0}' はシステム管理者のため削除することはできません。";

        /// <summary>
        /// 「処理対象のユーザーがシステム管理者である」制約のクラスです。
        /// </summary>
        public AreaUserConstraintSysAdminCantDisable()
            : base()
        {
        }

        /// <summary>
        /// 制約を満たしているかをチェックします。
        /// </summary>
        /// <param name="methodContext">制約違反時にエラー情報を登録します。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var context = methodContext as BCCommonAreaUserMethodContext;

            bool isSysAdmin = false;
            string userId = "(不明)";
            // When RetrieveHelper(true) fails, the flag stays false and only the caller's
            // authority can still let the check pass. The message then shows the placeholder ID.
            if (context.RetrieveHelper(true))
            {
                userId = context.Source.UserId;
                //システム管理者以外
                if (context.Source.AppUserLevelCache != SystemUserLevel.SystemAdmin)
                {
                    isSysAdmin = true;
                }
            }

            if (!isSysAdmin)
            {
                //システム管理者？
                if (context.GetSystemAdminAuthority() == SystemAdminAuthority.SystemAdmin)
                {
                    isSysAdmin = true;
                }
            }

            if (!isSysAdmin)
            {
                string errorMessage = string.Format(ErrorMessage, userId);
                methodContext.SetConstraintError(ErrorCode, errorMessage);
            }
        }
    }
}
