/*
 * A constraint that asks the license server to verify the target contract's license key for its
 * AppId and Alias, and throws a business exception with the method's error code when verification
 * fails.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 登録する契約のライセンス キーが製品（AppId, Alias）のものとしてライセンス管理サーバーに認められることを確認します。
    /// </summary>
    internal class CustomerContractExceptionConstraintMatchLicense : IBusinessConstraint
    {
        private const string ErrorMessage = "指定したライセンス キーは、この製品のライセンスと一致しません。({0})";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // The target is cast directly, so this constraint fits only methods whose target is a
            // customer contract.
            var target = (BECommonCustomerContract)methodContext.Target;
            if (!new TORMETO.Subscription.LicenseManagerServer().VerifyLicenseKey(target.AppId, target.Alias, target.LicenseKey))
            {
                throw new TormetoBCException(string.Format(ErrorMessage, methodContext.ExceptionErrorCode));
            }
        }
    }
}
