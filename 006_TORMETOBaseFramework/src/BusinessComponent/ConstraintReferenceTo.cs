/*
 * Supplies the error for a register or update whose referenced record does not exist. Fail picks
 * the entity or master name. SetErrorInfo then writes a code made of MethodCode plus the stored
 * suffix, along with the message, onto the context's BusinessResult. The class is not sealed and
 * Fail is public and virtual, so a subclass can change how the error is built. ReferenceEntityName
 * and Verb are settable and feed the default message's format arguments.
 */
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 参照先のレコードが存在することを示す
    /// </summary>
	public class ConstraintReferenceTo : IBusinessConstraintError
    {
        private const string ErrorCode = "001";
        /// <summary>
        /// {0} is the entity or master name and {1} is the referenced data name.
        /// </summary>
        private const string ErrorMessage = "要求された{0}の{1}は存在しません。他のユーザーに削除された可能性があります。";

        /// <summary>
        /// 登録・更新時参照チェック制約オブジェクトを初期化
        /// </summary>
        public ConstraintReferenceTo() : this(ErrorCode) { }

        /// <summary>
        /// 登録・更新時参照チェック制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        public ConstraintReferenceTo( string errorCode ) : this( errorCode, null ) { }

        private string m_ErrorCode = ErrorCode;

        private string m_ErrorMessage = ErrorMessage;

        /// <summary>
        /// Default text for {1}; it can be replaced through ReferenceEntityName any time before
        /// Fail runs.
        /// </summary>
        private string m_ReferenceEntityName = "参照先データ";

        /// <summary>
        /// Default verb, passed as the third format argument.
        /// </summary>
        private string m_Verb = "登録";

        /// <summary>
        /// 登録・更新時参照チェック制約オブジェクトを初期化
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="errorMessage">エラーメッセージ</param>
        public ConstraintReferenceTo( string errorCode, string errorMessage )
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

        /// <summary>
        /// 参照先データ名。エラーメッセージ文字列の{1}に挿入される値
        /// </summary>
        public string ReferenceEntityName
        {
            get { return m_ReferenceEntityName; }
            set { m_ReferenceEntityName = value; }
        }
        /// <summary>
        /// FAIL時に表示するメッセージの動詞。エラーメッセージ文字列の{2}に挿入される値。
        /// </summary>
        public string Verb
        {
            get { return m_Verb; }
            set { m_Verb = value; }
        }

        #region IBusinessConstraintError メンバ

        /// <summary>
        /// エラーをBusinessResultに登録する。
        /// </summary>
        /// <param name="methodContext">制約を行ったメソッドのメソッドコンテキスト</param>
        public virtual void Fail( BCMethodContext methodContext )
        {
            BCMasterMethodContext masterContext = methodContext as BCMasterMethodContext;
            string entityName = methodContext.EntityName;
            if ( masterContext != null && string.IsNullOrEmpty( masterContext.MasterName ) == false )
            {
                entityName = masterContext.MasterName;
            }
            SetErrorInfo( methodContext, entityName );
        }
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
            // Example: MethodCode "A" with the default suffix "001" gives "A001".
            string errorCode = context.MethodCode + m_ErrorCode;
            string message = m_ErrorMessage;
			if ( m_ErrorMessage == ErrorMessage )
			{
				// Arguments map in order to {0}, {1} and {2}; a template without one of those
				// placeholders leaves that argument unused. Custom messages skip this step and are
				// stored as given.
				message = string.Format( m_ErrorMessage, entityName, ReferenceEntityName, Verb );
			}
            context.BusinessResult.ErrorCode = errorCode;
            context.BusinessResult.ErrorMessage = message;
        } // SetErrorInfo
        #endregion
    }
}
