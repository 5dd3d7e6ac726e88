/*
 * Constraint that compares the target's SystemUserId with the logged-on user's id and throws a
 * TormetoBCException when they differ.
 */
using System;
using TORMETO.BaseFramework.BusinessEntity;
using TORMETO.SaasClient2;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システムユーザー公開鍵のビジネスコンポーネント用 UserId 一致制約
    /// </summary>
    internal class SystemUserPublicKeyExceptionConstraintUserId : IBusinessConstraint
    {
        /// <summary>エラーメッセージの定義</summary>
        private const string ErrorMessage = "指定したシステムユーザーID '{0}' が、ログオンユーザーのシステムユーザーID '{1}' と一致しません。({2})";

        #region IBusinessConstraint メンバ

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemUserPublicKeyMethodContext publicKeyMethodContext = methodContext as BCCommonSystemUserPublicKeyMethodContext;
            BPContext context = CallContextAccessor.GetBPContext();
            // Ordinal ignore-case comparison, so "User01" and "user01" match, and a null
            // SystemUserId matches only a null LogOnUserId.
            if (string.Equals(publicKeyMethodContext.Target.SystemUserId, context.LogOnUserId, StringComparison.OrdinalIgnoreCase) == false)
            {
                // The message fills {0} with the given id, {1} with the logon id and {2} with the
                // context's ExceptionErrorCode; the failure is thrown, not recorded on the result.
                throw new TormetoBCException(string.Format(ErrorMessage, publicKeyMethodContext.Target.SystemUserId, context.LogOnUserId, methodContext.ExceptionErrorCode));
            }
        }

        #endregion
    }
}
