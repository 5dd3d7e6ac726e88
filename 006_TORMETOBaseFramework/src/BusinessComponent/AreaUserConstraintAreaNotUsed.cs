/*
 * Area-user constraint that rejects modifying or deleting an area user who is logged on to the
 * data area this call is working in. When the context's RetrieveHelper(true) succeeds, it reads
 * the database name from the call context and the user ID from Source. It then asks the internal
 * session component whether that user is logged on there. If so, it records error 301 with the
 * user ID in the message.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 領域ユーザー制約「データ領域が使用中でない」クラスです。
    /// </summary>
    /// <remarks>
    /// 指定されたユーザーが操作しようとしているデータ領域を使用中の場合、修正と削除はできません。
    ///
    /// 「このクラスでは、指定されたユーザーがデータ領域を使用中かだけをチェックし、
    /// システムユーザーや領域ユーザーを操作する権限があるかどうかはここでは制約を追加しません」
    /// という説明の上で制約をメソッドコンテキストに追加してください。
    ///
    /// 事前に "AreaUserConstraintSystemUserExist" を追加しておき、
    /// 領域ユーザーのユーザーIDに対応したシステムユーザーが存在していることを保証しておいてください。
    /// </remarks>
    internal class AreaUserConstraintAreaNotUsed : IBusinessConstraint
    {
        /// <summary>
        /// 制約エラー時のエラーコードです。
        /// </summary>
        private const string ErrorCode = "301";

        /// <summary>
        /// 制約エラー時のエラーメッセージです。
        /// </summary>
        private const string ErrorMessage
            = "領域ユーザー '{0}' は、"
                + "現在このデータ領域を使用中のため修正や削除ができません。";

        /// <summary>
        /// 領域ユーザー制約「データ領域が使用中でない」クラスです。
        /// </summary>
        public AreaUserConstraintAreaNotUsed()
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

            //使用中の領域名の取得に使用するコンテキストを取得します。
            BPContext bpContext = CallContextAccessor.GetBPContext();

            bool isUsed = false;
            string target = string.Empty;
            // This placeholder ID never reaches the message, because isUsed can only become true
            // after userId has been replaced with Source.UserId.
            string userId = "(不明)";
            // When RetrieveHelper returns false, isUsed stays false and the constraint passes
            // without an error.
            if (context.RetrieveHelper(true))
            {
                //パラメータから使用中の領域を取得
                target = bpContext.DatabaseName;
                userId = context.Source.UserId;

                //使用中の領域判定
                isUsed = BCCommonFactory.Instance.CreateBCCommonSessionInternal().ExistsLoggedOnUser_Internal(target, userId, true);
            }

            if (isUsed)
            {
                // The {0} slot receives the user ID, so the message names the logged-on user being
                // protected.
                string errorMessage = string.Format(ErrorMessage, userId);
                methodContext.SetConstraintError(ErrorCode, errorMessage);
            }
        }
    }
}
