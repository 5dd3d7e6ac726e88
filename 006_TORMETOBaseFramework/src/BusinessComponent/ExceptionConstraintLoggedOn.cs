/*
 * Throws TormetoBCException unless the call context has both a logged-on user ID and a data area,
 * of any kind including the system area. The message includes the method context's
 * ExceptionErrorCode.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// プログラム開発者のためのログオンチェック拘束であることを示します。
    /// </summary>
    internal class ExceptionConstraintLoggedOn : IBusinessConstraint
    {
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private const string ErrorMessage = "アプリケーションにログオンしていない状態でこのメソッドを呼び出すことはできません。({0})";

        /// <summary>
        /// 拘束の実施。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BPContext context = CallContextAccessor.GetBPContext();
            bool isOk = false;
            // Either value being null or empty fails the check.
            if (!string.IsNullOrEmpty(context.LogOnUserId) && !string.IsNullOrEmpty(context.LogOnDataArea))
            {
                isOk = true;
            }
            if (!isOk)
            {
                throw new TormetoBCException(string.Format(ErrorMessage, methodContext.ExceptionErrorCode));
            }
        }
    }
}
