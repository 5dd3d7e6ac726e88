/*
 * A constraint that throws a business exception with the method's error code unless the target
 * contract's status is Valid or Technical.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 登録する契約の有効性ステータスが有効（契約または技術サポート契約）であることを確認します。
    /// </summary>
    internal class CustomerContractExceptionConstraintStatusValid : IBusinessConstraint
    {
        private const string ErrorMessage = "有効でないライセンスは登録できません。({0})";

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            // The check lists the two accepted values, so every other status value is rejected.
            var status = ((BECommonCustomerContract)methodContext.Target).Status;
            if (status != CustomerContractStatus.Valid && status != CustomerContractStatus.Technical)
            {
                throw new TormetoBCException(string.Format(ErrorMessage, methodContext.ExceptionErrorCode));
            }
        }
    }
}
