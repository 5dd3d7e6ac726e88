/*
 * Declares the constraint for an invalid licence key, with error code 300 and its message. Check
 * converts the context to BCCommonSessionMethodContext, returns at once when that gives null, and
 * otherwise also returns without setting an error.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システムのライセンス情報が不正であることを示す制約式です。
    /// </summary>
    internal class SessionConstraintLicense : IBusinessConstraint
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        private const string ErrorCode = "300";
        private const string ErrorMessage = "このアプリケーションに登録されているライセンスキーが不正です。";

        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// システムのライセンス情報が不正であることをチェックします。
        /// </summary>
        /// <param name="methodContext">ビジネスエンティティメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;
            if (beContext == null)
            {
                return;
            }
        }

        #endregion
    }
}
