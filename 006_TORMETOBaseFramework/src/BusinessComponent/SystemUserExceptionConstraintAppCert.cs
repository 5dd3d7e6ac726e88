/*
 * Throws TormetoBCException rather than recording a constraint error. It does so when
 * RetrieveHelper(true) fails or when Target and Source differ in AppCertify. The message carries
 * ExceptionErrorCode.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ユーザー認証方法が変更されていないことをチェックする例外条件。
    /// </summary>
    internal class SystemUserExceptionConstraintAppCert : IBusinessConstraint
    {
        // エラーメッセージ
        private const string ErrorMessage = "修正時にアプリケーション認証方法を変更することはできません。({0})";
        
        // 例外条件の検証
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSystemUserMethodContext context = methodContext as BCCommonSystemUserMethodContext;

            // Stays false when retrieval fails, so a failed retrieval also throws. The && compares
            // Target and Source only after retrieval succeeded.
            bool valid = false;
            
            // アプリケーション認証方法が一致するならOK
            if (context.RetrieveHelper(true) 
                && context.Target.AppCertify == context.Source.AppCertify)
            {
                valid = true;
            }

            if (!valid)
            {
                throw new TormetoBCException(string.Format(ErrorMessage, methodContext.ExceptionErrorCode));
            }
        }
    }
}
