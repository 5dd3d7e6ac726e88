/*
 * Searches received e-invoice targets. The constructor stores the condition and adds a
 * condition-spec constraint. Execute returns every row that the data access Select finds for that
 * condition, passing forUpdate as false.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// 受信対象ビジネスコンポーネント検索メソッドコンテキストクラス
    /// </summary>
    internal class BCReceivedEInvoiceTargetMethodContextFind : BCReceivedEInvoiceTargetMethodContextBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="methodCode"></param>
        /// <param name="condition"></param>
        public BCReceivedEInvoiceTargetMethodContextFind(string methodCode, BEReceivedEInvoiceTargetCondition condition)
            : base(new BusinessEntityResult<List<BEReceivedEInvoiceTarget>>(), methodCode)
        {
            this.Condition = condition;
            this.Constraints.AddRange(new IBusinessConstraint[]
            {
                new ExceptionConstraintConditionSpec()
            });
        }

        /// <summary>
        /// execute
        /// </summary>
        /// <returns></returns>
        public BusinessEntityResult<List<BEReceivedEInvoiceTarget>> Execute()
        {
            // Each call returns a newly built result holding the rows. The result passed to the
            // base constructor is not used here.
            return new BusinessEntityResult<List<BEReceivedEInvoiceTarget>>()
            {
                Target = DAFactory.Instance.CreateDAReceivedEInvoiceTarget().Select((BEReceivedEInvoiceTargetCondition)this.Condition, false)
            };
        }
    }
}
