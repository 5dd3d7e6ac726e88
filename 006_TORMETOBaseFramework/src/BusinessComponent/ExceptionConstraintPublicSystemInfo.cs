/*
 * Throws TormetoBCException, tagged with the method context's ExceptionErrorCode, when the method
 * context cannot retrieve public system info.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 開発者のための公開システム情報存在チェック拘束であることを示します。
    /// </summary>
    internal class ExceptionConstraintPublicSystemInfo : IBusinessConstraint
    {
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private const string ErrorMessage = "このアプリケーションに対する公開システム情報の取得に失敗しました。({0})";

        /// <summary>
        /// 拘束の実施。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            IPublicSystemInfoFinder publicSystemInfoFinder = methodContext as IPublicSystemInfoFinder;
            // A successful retrieval leaves the info on the context, where later constraints such
            // as the common-data version check read it.
            if (!publicSystemInfoFinder.RetrievePublicSystemInfo())
            {
                throw new TormetoBCException(string.Format(ErrorMessage, methodContext.ExceptionErrorCode));
            }
        }
    }
}
