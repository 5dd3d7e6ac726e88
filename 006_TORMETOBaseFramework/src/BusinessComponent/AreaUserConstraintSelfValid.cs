/*
 * Area-user constraint that compares the area user logged on to the running application with the
 * processed Source user. It records error 302 unless the logged-on user can be retrieved and the
 * two user IDs differ.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 領域ユーザー制約「ログオンしているユーザー以外」クラスです。
    /// </summary>
    /// <remarks>
    /// 起動中アプリケーションにログオンしているユーザーを削除することはできません。
    ///
    /// 事前に "AreaUserConstraintSystemUserExist" を追加しておき、
    /// 領域ユーザーのユーザーIDに対応したシステムユーザーが存在していることを保証しておいてください。
    /// </remarks>
    internal class AreaUserConstraintSelfValid : IBusinessConstraint
    {
        /// <summary>
        /// 制約エラー時のエラーコードです。
        /// </summary>
        private const string ErrorCode = "302";

        /// <summary>
        /// 制約エラー時のエラーメッセージです。
        /// </summary>
        private const string ErrorMessage
            = "起動中のユーザーを削除することはできません。";

        /// <summary>
        /// 領域ユーザー制約「ログオンしているユーザー以外」クラスです。
        /// </summary>
        public AreaUserConstraintSelfValid()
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

            bool isLoggedOnSelf = false;
            // If RetrieveLogOnAreaUser returns false, isLoggedOnSelf stays false, so the
            // constraint fails rather than passes.
            if (context.RetrieveLogOnAreaUser())
            {
                //処理対象データを取得
                //起動アプリケーションにログオンしているユーザーを取得
                //両者を比較
                BECommonAreaUser beLogOn = context.LogOnAreaUser;
                BECommonAreaUser beTarget = context.Source;
                // isLoggedOnSelf becomes true only when the IDs differ. Equal IDs, where the
                // logged-on user is the one being processed, leave it false and trigger the error
                // below.
                if (beLogOn.UserId != beTarget.UserId)
                {
                    isLoggedOnSelf = true;
                }
            }

            if (!isLoggedOnSelf)
            {
                methodContext.SetConstraintError(ErrorCode, ErrorMessage);
            }
        }
    }
}
