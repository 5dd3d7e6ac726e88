/*
 * Rejects a master code that another record already uses, and acts both as a check and as a
 * failure reporter. Check requires a master or multiple-key context whose Target exposes a code
 * through IMasterCode. It asks the context whether that code exists and records the error if so.
 * Fail records the error without querying. Both reach SetConstraintError. On these paths
 * SetErrorInfo formats the default message from the entity name and the target's code.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 自分以外のレコードと重複してないかを示す。
    /// </summary>
    public sealed class ConstraintUnique : IBusinessConstraint, IBusinessConstraintError
    {
        private const string ErrorCode = "001";
        /// <summary>
        /// Example: entity "Item" and code "A01" produce "Itemコード 'A01' は既に登録されています。".
        /// </summary>
        private const string ErrorMessage = "{0}コード '{1}' は既に登録されています。";

        /// <summary>
        /// ユニーク制約オブジェクトを初期化
        /// </summary>
        public ConstraintUnique() : this( ErrorCode ) { }

        /// <summary>
        /// ユニーク制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        public ConstraintUnique( string errorCode ) : this( errorCode, null ) { }

        private string m_ErrorCode = ErrorCode;

        private string m_ErrorMessage = ErrorMessage;

        /// <summary>
        /// ユニーク制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="errorMessage">エラーメッセージ</param>
        public ConstraintUnique( string errorCode, string errorMessage )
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

        #region IBusinessConstraint メンバ

        void IBusinessConstraint.Check( BCMethodContext methodContext )
        {
            BCMasterMethodContext masterContext = methodContext as BCMasterMethodContext;
			BCMultipleKeyEntityMethodContext multipleKeyContext = methodContext as BCMultipleKeyEntityMethodContext;
			// Only these two context types provide ExistByCode, so any other context throws.
			if ( masterContext == null && multipleKeyContext == null )
			{
                throw new ArgumentException( "BCMasterMethodContext型 または BCMultipleKeyEntityMethodContext型のオブジェクト参照が渡されませんでした。" );
			}
            // The code under test comes from Target, so Check throws when Target does not
            // implement IMasterCode.
            IMasterCode master = methodContext.Target as IMasterCode;
            if ( master == null )
            {
                throw new TormetoBCException( "文字列型のコードを持たないマスターに対して呼び出されました。" );
            }
            bool isExist = false;
            string entityName = methodContext.EntityName;
            if ( masterContext != null )
            {
                // MasterName is taken even when empty; there is no fallback to EntityName on this
                // path.
                entityName = masterContext.MasterName;
                isExist = masterContext.ExistByCode( master.Code );
            }
            else if ( multipleKeyContext != null )
            {
                isExist = multipleKeyContext.ExistByCode( master.Code );
            }
            // A true result from ExistByCode is the only case that records an error.
            if ( isExist )
            {
                SetErrorInfo( methodContext, entityName );
            }
        }
        void IBusinessConstraintError.Fail( BCMethodContext methodContext )
        {
            BCMasterMethodContext masterContext = methodContext as BCMasterMethodContext;
			if ( masterContext != null )
			{
				SetErrorInfo( masterContext, masterContext.MasterName );
			}
			else
			{
				// Without a master context, the stored message is passed as is, with its
				// placeholders left unfilled.
				methodContext.SetConstraintError( m_ErrorCode, m_ErrorMessage );
			}
        }

        private void SetErrorInfo( BCMethodContext context, string entityName )
        {
            string message = m_ErrorMessage;
			if ( m_ErrorMessage == ErrorMessage )
			{
				// Reads the code again from Target, so this relies on Target implementing
				// IMasterCode.
				message = string.Format( m_ErrorMessage, entityName, (context.Target as IMasterCode).Code );
			}
            context.SetConstraintError( m_ErrorCode, message );
        }

        #endregion
    }
}
