/*
 * A constraint that reads the stored contract from the customer-contract method context and throws
 * a business exception unless that contract exists and its mode is Online.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 格納されている契約がライセンス管理サーバーで確認するオンライン モードの契約であることを確認します。
    /// </summary>
    internal class CustomerContractExceptionConstraintOnlineMode : IBusinessConstraint
    {
        private const string ErrorMessage = "オンライン モードでないライセンスは、最新の情報に更新できません。({0})";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            var source = ((BCCommonCustomerContractMethodContext)methodContext).SourceContract;
            // A missing stored contract is rejected in the same way as a contract that is not
            // online.
            if (source == null || source.Mode != CustomerLicenseMode.Online)
            {
                throw new TormetoBCException(string.Format(ErrorMessage, methodContext.ExceptionErrorCode));
            }
        }
    }
}
