/*
 * Creates one received e-invoice target. The constructor sets Target and registers a not-null
 * constraint and a spec constraint. Execute inserts Target through the data access object and
 * returns the inserted entity wrapped in a new result. A primary-key duplicate is turned into an
 * error result instead of an exception.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    /// <summary>
    /// 受信対象ビジネスコンポーネント作成メソッドコンテキストクラス
    /// </summary>
    internal class BCReceivedEInvoiceTargetMethodContextCreate : BCReceivedEInvoiceTargetMethodContextBase
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodCode"></param>
        /// <param name="target"></param>
        public BCReceivedEInvoiceTargetMethodContextCreate(string methodCode, BEReceivedEInvoiceTarget target)
            : base(new BusinessEntityResult<BEReceivedEInvoiceTarget>(), methodCode)
        {
            this.Target = target;
            this.Constraints.AddRange(new IBusinessConstraint[]
            {
                new ExceptionConstraintNotNull(),
                new ExceptionConstraintSpec()
            });
        }

        /// <summary>
        /// execute
        /// </summary>
        /// <returns></returns>
        public BusinessEntityResult<BEReceivedEInvoiceTarget> Execute()
        {
            var resultBC = new BusinessEntityResult<BEReceivedEInvoiceTarget>();
            try
            {
                // The entity returned by Insert, not the caller's instance, becomes the result's
                // target.
                resultBC.Target = DAFactory.Instance.CreateDAReceivedEInvoiceTarget().Insert((BEReceivedEInvoiceTarget)this.Target);
            }
            catch (DuplicateKeyConstraintException ex)
            {
                // Only the primary-key violation becomes a business error; any other duplicate
                // constraint is rethrown to the caller.
                if (ex.Constraint == DbConstraints.PK_ReceivedEInvoiceTarget)
                {
                    var result = new BusinessEntityResult<BEReceivedEInvoiceTarget>();
                    // The error code is the method code plus "010"; called from
                    // BCReceivedEInvoiceTarget.Create with "BCRET010", it becomes "BCRET010010".
                    // The message names the entity as duplicated.
                    result.SetErrorInfo(this.MethodCode + "010", EInvoiceErrorMessageConstraint.GetUniqueIdMessage2(this.EntityName));
                    return result;
                }
                throw;
            }
            return resultBC;
        }
    }
}
