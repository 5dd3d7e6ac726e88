using System;
using System.ServiceModel;
using System.Security.Principal;
using TORMETO.Applications;
using TORMETO.Services;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// セッションを開始する際の制約式です。
    /// 例外的に他の制約式と 1 ：　1 で実行されません。
    /// </summary>
    internal class SessionExceptionConstraintArgs : IBusinessConstraint
    {
        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// セッション開始時の入力チェックを行います。
        /// 入力チェックのため、パスワードの照合は行いません。
        /// </summary>
        /// <param name="methodContext">ログオンユーザーに関するメソッドのコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;
            BECommonLogOnSystemCondition condition = beContext.Condition;

            // A null or empty ID stops here, before any other check.
            if (string.IsNullOrEmpty(condition.UserId))
            {
                string errorMessage = string.Format("アプリケーションにログオンするユーザーIDが指定されていません。");
                throw new TormetoBCException(errorMessage);
            }

            if (condition.AppCertify == ApplicationCertifyType.Application)
            {
                if (condition.Passwordless)
                {
                    if (!EntityValidator.IsSafeStringByRegex(condition.UserId, @"^([^\\]+)$"))
                    {
                        string errorMessage = string.Format("パスワードレス認証の場合には、ユーザーIDを指定する必要があります。");
                        throw new TormetoBCException(errorMessage);
                    }

                    if (string.IsNullOrEmpty(condition.ChallangeCode))
                    {
                        string errorMessage = string.Format("パスワードレス認証の場合には、チャレンジコードを指定する必要があります。");
                        throw new TormetoBCException(errorMessage);
                    }

                    if (string.IsNullOrEmpty(condition.SignatureCode))
                    {
                        string errorMessage = string.Format("パスワードレス認証の場合には、署名付きチャレンジコードを指定する必要があります。");
                        throw new TormetoBCException(errorMessage);
                    }
                }
                else if (!EntityValidator.IsSafeStringByRegex(condition.UserId, @"^([^\\]+)$") || condition.Password == null)
                {
                    string errorMessage = string.Format("アプリケーション認証の場合には、ユーザーIDとパスワードを指定する必要があります。");
                    throw new TormetoBCException(errorMessage);
                }
            }
            else
            {
                if (!EntityValidator.IsSafeStringByRegex(condition.UserId, @"^([^\\]+)\\([^\\]+)$"))
                {
                    string errorMessage = string.Format("OS認証の場合には、ユーザーIDとドメイン名を指定する必要があります。");
                    throw new TormetoBCException(errorMessage);
                }

                // The current process identity is compared without regard to case, and the using
                // block disposes it after the checks.
                using (WindowsIdentity desktopUser = WindowsIdentity.GetCurrent())
                {
                    if (!desktopUser.IsAuthenticated)
                    {
                        string errorMessage = string.Format("Windows統合認証の環境ではないためOS認証の場合を利用することはできません。");
                        throw new TormetoBCException(errorMessage);
                    }
                    if (string.Compare(desktopUser.Name, condition.UserId, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        string errorMessage = string.Format("OS認証の場合には、OSへログオンしたユーザーアカウントを指定する必要があります。");
                        throw new TormetoBCException(errorMessage);
                    }
                }
            }

            // On the web, the URI is required for both certification types;
            // SessionExceptionConstraintArgsWeb repeats this check together with the cookie.
            if (ServiceEnvironment.IsWeb)
            {
                if (string.IsNullOrEmpty(condition.WebAppUri))
                {
                    string errorMessage = string.Format("Web実行環境の場合には、Webアプリケーションの識別URIを指定する必要があります。");
                    throw new TormetoBCException(errorMessage);
                }
            }
        }
        #endregion
    }
}
