/*
 * Locks the single record a business method targets and records a constraint error on the method
 * context when the lock cannot be taken. Check derives the lock key from the context type and
 * throws on an empty or invalid key. It then calls Lock; on failure it either lets the context
 * report a denied request or formats a message naming the entity and the lock holder. The error
 * code and message are fixed at construction, and only the unchanged default message is formatted.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ロックを行うことを示す。現在ロックされている場合はエラーとする。
    /// </summary>
    public sealed class ConstraintBeginLock : IBusinessConstraint
    {
        private const string ErrorCode = "002";
        private const string ErrorMessageWithoutDisplayEntity = "要求された{0}は、ユーザー '{1}' によって修正中です。\nしばらく待ってから、もう一度操作してください。";

        /// <summary>
        /// ロック要求制約オブジェクトを初期化
        /// </summary>
        public ConstraintBeginLock() : this(ErrorCode) { }

        /// <summary>
        /// ロック要求制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        public ConstraintBeginLock( string errorCode ) : this( errorCode, null ) { }

        private string m_ErrorCode = ErrorCode;

        private string m_ErrorMessage = ErrorMessageWithoutDisplayEntity;

        /// <summary>
        /// ロック要求制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="errorMessage">エラーメッセージ</param>
        public ConstraintBeginLock( string errorCode, string errorMessage )
        {
			if ( string.IsNullOrEmpty( errorCode ) )
			{
				throw new ArgumentException( "ConstraintBeginLockクラスの新しいインスタンスにエラーコードを指定する必要があります。" );
			}
			m_ErrorCode = errorCode;
			if ( !string.IsNullOrEmpty( errorMessage ) )
			{
				m_ErrorMessage = errorMessage;
			}
        }

        #region IBusinessConstraint メンバ

        void IBusinessConstraint.Check( BCMethodContext methodContext )
        {
            BCMasterMethodContext masterContext = methodContext as BCMasterMethodContext;
            BCMultipleKeyEntityMethodContext multipleKeyContext = methodContext as BCMultipleKeyEntityMethodContext;
            MultipleKey lockKey = MultipleKey.Empty;
            string entityName = methodContext.EntityName;
            // Master contexts are tested first, so a context that is also a multiple-key context
            // takes its key from GetLockTargetKey.
            if ( masterContext != null )
            {
                lockKey = masterContext.GetLockTargetKey();
                if ( string.IsNullOrEmpty( masterContext.MasterName ) == false )
                {
                    entityName = masterContext.MasterName;
                }
            }
            else if ( multipleKeyContext != null )
            {
                lockKey = multipleKeyContext.GetTargetMultipleKey();
            }
            else
            {
                // Any other context wraps its single target ID in a MultipleKey.
                lockKey = new MultipleKey(methodContext.GetTargetId());
            }

            // A bad key throws TormetoBCException rather than adding a constraint error. The
            // message says this covers IDs of zero or less and empty composite keys.
            if ( lockKey == MultipleKey.Empty || lockKey.Validate() == false )
            {
                throw new TormetoBCException( "IDが0以下であるか空の複合主キーでレコードロックを実行することはできません。" );
            }

            // ロック要求処理中にロックがかかったかどうか
            bool isLocked = true;
            // True means the lock was taken, and nothing is reported.
            if ( methodContext.Lock( lockKey ) )
            {
                isLocked = false;
            }
            if ( isLocked )
            {
				if (methodContext.IsLockRequestDenied)
				{
					methodContext.SetLockConstraintError();
				}
				else
				{
					string fixeErrorMessage = m_ErrorMessage;
					// Custom messages skip formatting. Only the default template gets the entity
					// name as {0} and the holder's user name as {1}.
					switch ( fixeErrorMessage )
					{
						case ErrorMessageWithoutDisplayEntity:
							string userCode = methodContext.ExclusiveLockUser;
							string userName = BCCommonFactory.Instance.CreateBCCommonSystemUser().GetUserName_Internal( userCode );
							fixeErrorMessage = string.Format( fixeErrorMessage, entityName, userName );
							break;
						default:
							break;
					}
					methodContext.SetConstraintError( m_ErrorCode, fixeErrorMessage );
				}
            }
        }

        #endregion
    }
}
