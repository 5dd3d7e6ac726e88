/*
 * A constraint that builds a temporary contract from the context's AppId, AppAlias and Module, and
 * throws a business exception naming the entity when that key is incomplete or too long.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 更新対象の契約のキー（製品コード・アプリケーション名・モジュール）が指定され、列の長さに収まることを確認します。
    /// </summary>
    internal class CustomerContractExceptionConstraintUpdateTargetSpec : IBusinessConstraint
    {
        private const string ErrorMessage = "更新する{0}の指定に誤りがあります。({1})";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var context = (BCCommonCustomerContractMethodContext)methodContext;
            var key = new BECommonCustomerContract { AppId = context.AppId, Alias = context.AppAlias, Module = context.Module };
            // AppId must be non-empty, but Alias and Module only need to be non-null, so an empty
            // alias or module passes; Validate then applies the entity's length checks.
            if (string.IsNullOrEmpty(key.AppId) || key.Alias == null || key.Module == null || !key.Validate())
            {
                throw new TormetoBCException(string.Format(ErrorMessage, methodContext.EntityName, methodContext.ExceptionErrorCode));
            }
        }
    }
}
