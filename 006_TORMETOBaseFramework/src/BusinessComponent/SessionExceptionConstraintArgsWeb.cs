/*
 * Validates web logon arguments: a missing WebAppUri or a missing certification cookie throws
 * TormetoBCException instead of setting a constraint error.
 */
using System.Security.Principal;
using TORMETO.Applications;
using TORMETO.Services;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// セッションを開始する際の制約式です。
    /// 例外的に他の制約式と 1 ：　1 で実行されません。
    /// </summary>
    internal class SessionExceptionConstraintArgsWeb : IBusinessConstraint
    {
        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// Web実行環境でのセッション開始時の入力チェックを行います。
        /// 入力チェックのため、パスワードの照合は行いません。
        /// </summary>
        /// <param name="methodContext">ログオンユーザーに関するメソッドのコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;
            BECommonLogOnSystemCondition condition = beContext.Condition;

            // The URI is checked before the cookie, so a request missing both reports only the
            // URI.
            if (string.IsNullOrEmpty(condition.WebAppUri))
            {
                string errorMessage = string.Format("Web実行環境の場合には、Webアプリケーションの識別URIを指定する必要があります。");
                throw new TormetoBCException(errorMessage);
            }

            if (string.IsNullOrEmpty(condition.CertCookie))
            {
                string errorMessage = string.Format("Web実行環境の場合には、アプリケーション認証クッキーを指定する必要があります。");
                throw new TormetoBCException(errorMessage);
            }
        }

        #endregion
    }
}
