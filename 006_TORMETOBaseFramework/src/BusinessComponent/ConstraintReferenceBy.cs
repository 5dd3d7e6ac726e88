/*
 * Supplies the error reported when a record cannot be deleted because other data still refers to
 * it. It implements only the failure side, IBusinessConstraintError.Fail. Fail picks the entity or
 * master name, then SetErrorInfo writes a combined error code and a message straight onto the
 * context's BusinessResult.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 参照を持っていないレコードであることを示す
    /// </summary>
	public sealed class ConstraintReferenceBy : IBusinessConstraintError
    {
        /// <summary>
        /// Suffix only; SetErrorInfo prefixes it with the context's MethodCode.
        /// </summary>
        private const string ErrorCode = "001";
        /// <summary>
        /// {0} receives the entity or master name chosen in Fail.
        /// </summary>
        private const string ErrorMessage = "要求された{0}は他のデータから参照されているため、削除することができません。";

        /// <summary>
        /// 削除時参照チェック制約オブジェクトを初期化
        /// </summary>
        public ConstraintReferenceBy() : this(ErrorCode) { }

        /// <summary>
        /// 削除時参照チェック制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        public ConstraintReferenceBy( string errorCode ) : this( errorCode, null ) { }

        private string m_ErrorCode = ErrorCode;

        private string m_ErrorMessage = ErrorMessage;

        /// <summary>
        /// 削除時参照チェック制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="errorMessage">エラーメッセージ</param>
        public ConstraintReferenceBy( string errorCode, string errorMessage )
        {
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

        #region IBusinessConstraintError メンバ

        void IBusinessConstraintError.Fail( BCMethodContext methodContext )
        {
            BCMasterMethodContext masterContext = methodContext as BCMasterMethodContext;
            string entityName = methodContext.EntityName;
            if ( masterContext != null && string.IsNullOrEmpty( masterContext.MasterName ) == false )
            {
                entityName = masterContext.MasterName;
            }
            this.SetErrorInfo( methodContext, entityName );
        }
        #endregion
        /// <summary>
        /// エラー情報を設定します
        /// </summary>
        /// <param name="context">オブジェクトのコンテキスト</param>
        /// <param name="entityName">エンティティ名</param>
        private void SetErrorInfo( BCMethodContext context, string entityName )
        {
            if ( context == null )
            {
                throw new ArgumentNullException( "context" );
            }
            // Example: MethodCode "M10" with the default suffix gives "M10001". Here the result is
            // assigned straight to BusinessResult rather than passed to SetConstraintError.
            string errorCode = context.MethodCode + m_ErrorCode;
            string message = m_ErrorMessage;
			// A custom message is stored unformatted; only the default gets the entity name as
			// {0}.
			if ( m_ErrorMessage == ErrorMessage )
			{
                message = string.Format( m_ErrorMessage, entityName );
			}
            // Code and message are set together, and nothing is returned to the caller.
            context.BusinessResult.ErrorCode = errorCode;
            context.BusinessResult.ErrorMessage = message;
        } // SetErrorInfo

    }
}
