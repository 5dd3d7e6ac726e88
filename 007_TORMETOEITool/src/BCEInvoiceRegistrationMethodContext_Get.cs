/*
 * Builds the context for reading one e-invoice registration: the base gets a new lock-carrying
 * result, and one existence constraint is registered, with no Target set and no Execute override.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイス情報取得用メソッドコンテキスト
    /// </summary>
    internal class BCEInvoiceRegistrationMethodContext_Get : BCEInvoiceRegistrationMethodContextBase<BusinessEntityWithLockResult<BEEInvoiceRegistration>>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodCode">メソッドコード</param>
        /// <exception cref="TormetoBCException">単一レコードではない場合</exception>
        public BCEInvoiceRegistrationMethodContext_Get(string methodCode)
            : base(new BusinessEntityWithLockResult<BEEInvoiceRegistration>(), methodCode)
        {
            // This is the only constraint this context adds, and the false argument is passed
            // through as it stands.
            this.Constraints.Add(new ConstraintExist(false));
        }
    }
}
