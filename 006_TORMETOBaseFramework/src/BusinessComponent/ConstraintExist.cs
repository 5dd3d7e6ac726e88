/*
 * Confirms that the target record can still be retrieved. When it cannot, it records a not-found,
 * possibly-deleted-by-another-user constraint error on the method context. The retrieval itself is
 * delegated to RetrieveHelper with a flag chosen at construction. The constructor docs say this
 * flag turns on optimistic exclusion when an update may follow.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 最新レコードが存在すること
    /// </summary>
    public sealed class ConstraintExist : IBusinessConstraint
    {
        private const string ErrorCode = "003";
        /// <summary>
        /// Template with only {0}, filled with the entity or master name when the stored message is
        /// still this default.
        /// </summary>
        private const string ErrorMessageWithoutDisplayEntity = "要求された{0}は存在しません。他のユーザーに削除された可能性があります。";

        /// <summary>
        /// 存在チェック制約オブジェクトを初期化
        /// </summary>
        public ConstraintExist() : this( true ) { }

        /// <summary>
        /// 存在チェック制約オブジェクトを初期化
        /// </summary>
        /// <param name="forUpdate">更新の可能性がある場合はtrue. ある場合は楽観的排他を行う。</param>
        public ConstraintExist( bool forUpdate ) : this( forUpdate, ErrorCode ) { }

        /// <summary>
        /// 存在チェック制約オブジェクトを初期化
        /// </summary>
        /// <param name="forUpdate">更新の可能性がある場合はtrue. ある場合は楽観的排他を行う。</param>
        /// <param name="errorCode">エラーコード</param>
        public ConstraintExist( bool forUpdate, string errorCode ) : this( forUpdate, errorCode, null ) { }


        private string m_ErrorCode = ErrorCode;

        private string m_ErrorMessage = ErrorMessageWithoutDisplayEntity;

        /// <summary>
        /// Set to true through the parameterless constructor and passed unchanged to RetrieveHelper
        /// on every Check.
        /// </summary>
        private bool m_ForUpdate = true;

        /// <summary>
        /// 存在チェック制約オブジェクトを初期化
        /// </summary>
        /// <param name="forUpdate">更新の可能性がある場合はtrue. ある場合は楽観的排他を行う。</param>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="errorMessage">エラーメッセージ</param>
        public ConstraintExist( bool forUpdate, string errorCode, string errorMessage )
        {
            m_ForUpdate = forUpdate;
            // forUpdate is stored before this test, but a rejected code still throws, so no
            // instance is produced.
            if ( string.IsNullOrEmpty( errorCode ) )
            {
                throw new ArgumentException( "エラーコードを指定する必要があります。" );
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
            string entityName = methodContext.EntityName;
            if ( masterContext != null && string.IsNullOrEmpty( masterContext.MasterName ) == false )
            {
                entityName = masterContext.MasterName;
            }
            // A false result from RetrieveHelper is the only failure path; success adds nothing to
            // the context.
            if ( !methodContext.RetrieveHelper( m_ForUpdate ) )
            {
                string fixeErrorMessage = m_ErrorMessage;
                // Exact string comparison: a caller-supplied message is passed through as is, even
                // if it contains placeholders.
                switch ( fixeErrorMessage )
                {
                    case ErrorMessageWithoutDisplayEntity:
                        fixeErrorMessage = string.Format( fixeErrorMessage, entityName );
                        break;
                    default:
                        break;
                }
                methodContext.SetConstraintError( m_ErrorCode, fixeErrorMessage );
            }
        }

        #endregion
    }
}
