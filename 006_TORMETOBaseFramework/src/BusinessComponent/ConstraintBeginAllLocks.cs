/*
 * Acquires a lock through the method context with MultipleKey.Empty as the key. If the lock cannot
 * be taken, it records a constraint error on that context instead of throwing. The constructors
 * fix the error code and message. Check is called through IBusinessConstraint and first settles
 * the entity or master name, then calls Lock. On failure it either lets the context report a
 * denied request or builds a message naming the user who holds the lock.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ロック要求制約。レコードのロック取得を行う。ロック要求処理を完全に行う必要がある処理内で利用する。
    /// </summary>
    public sealed class ConstraintBeginAllLocks : IBusinessConstraint
    {
        /// <summary>
        /// Default code handed to SetConstraintError; any non-empty code passed to the constructor
        /// replaces it.
        /// </summary>
        private const string ErrorCode = "002";
        /// <summary>
        /// Template with {0} for the entity or master name and {1} for the lock holder's user name.
        /// Check fills it only when the stored message is exactly this text, so a custom message is
        /// used verbatim.
        /// </summary>
        private const string ErrorMessageWithoutDisplayEntity = "要求された{0}は、ユーザー '{1}' によって修正中です。\nしばらく待ってから、もう一度操作してください。";

        /// <summary>
        /// ロック要求制約オブジェクトを初期化
        /// </summary>
        public ConstraintBeginAllLocks() : this(ErrorCode) { }

        /// <summary>
        /// ロック要求制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        public ConstraintBeginAllLocks(string errorCode) : this(errorCode, null) { }

        private string m_ErrorCode = ErrorCode;

        private string m_ErrorMessage = ErrorMessageWithoutDisplayEntity;

        /// <summary>
        /// ロック要求制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="errorMessage">エラーメッセージ</param>
        public ConstraintBeginAllLocks(string errorCode, string errorMessage)
        {
            // A null or empty code is rejected, while a null or empty message quietly keeps the
            // default template.
            if (string.IsNullOrEmpty(errorCode))
            {
                throw new ArgumentException("ConstraintBeginAllLocksクラスの新しいインスタンスにエラーコードを指定する必要があります。");
            }
            m_ErrorCode = errorCode;
            if (!string.IsNullOrEmpty(errorMessage))
            {
                m_ErrorMessage = errorMessage;
            }
        }

        #region IBusinessConstraint メンバ

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCMasterMethodContext masterContext = methodContext as BCMasterMethodContext;
            string entityName = methodContext.EntityName;
            // A non-empty MasterName on a master context takes the place of EntityName in the
            // message.
            if (masterContext != null && string.IsNullOrEmpty(masterContext.MasterName) == false)
            {
                entityName = masterContext.MasterName;
            }
            // ロック要求処理中にロックがかかったかどうか
            bool isLocked = true;
            // Lock returns true when the lock was obtained, so isLocked stays true only on
            // failure.
            if (methodContext.Lock(MultipleKey.Empty))
            {
                isLocked = false;
            }
            if (isLocked)
            {
                // A denied request is reported by the context's own lock error rather than by this
                // constraint's code and message.
                if (methodContext.IsLockRequestDenied)
                {
                    methodContext.SetLockConstraintError();
                }
                else
                {
                    string fixeErrorMessage = m_ErrorMessage;
                    switch (fixeErrorMessage)
                    {
                        case ErrorMessageWithoutDisplayEntity:
                            string userCode = methodContext.ExclusiveLockUser;
                            // Resolves the lock holder's user code through the system-user
                            // component; the result fills {1}.
                            string userName = BCCommonFactory.Instance.CreateBCCommonSystemUser().GetUserName_Internal(userCode);
                            fixeErrorMessage = string.Format(fixeErrorMessage, entityName, userName);
                            break;
                        default:
                            break;
                    }
                    methodContext.SetConstraintError(m_ErrorCode, fixeErrorMessage);
                }
            }
        }

        #endregion
    }
}
