/*
 * Throws TormetoBCException unless the call context has a logged-on user ID and a data area that
 * is not the system area. The message carries the method context's ExceptionErrorCode.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// プログラム開発者のための特定データ領域ログオンチェック拘束であることを示します。
    /// </summary>
    internal class ExceptionConstraintAreaLoggedOn : IBusinessConstraint
    {
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private const string ErrorMessage = "特定のデータ領域にログオンしていない状態でこのメソッドを呼び出すことはできません。({0})";

        /// <summary>
        /// 拘束の実施。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // Logon state is read from the call context, not from the method context.
            BPContext context = CallContextAccessor.GetBPContext();
            bool isOk = false;
            // All three conditions must hold; a logon to the system area alone is rejected.
            if (!string.IsNullOrEmpty(context.LogOnUserId) && !string.IsNullOrEmpty(context.LogOnDataArea) &&
                !BECommonDataArea.IsSystemAreaName(context.LogOnDataArea))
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
