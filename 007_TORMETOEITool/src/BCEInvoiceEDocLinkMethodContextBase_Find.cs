/*
 * Searches e-document links by a condition object, after a condition spec constraint registered in
 * the constructor, and returns the matching list.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    class BCEInvoiceEDocLinkMethodContextBase_Find : BCEInvoiceEDocLinkMethodContextBase
    {
        /// <param name="condition">BEEInvoiceEDocLinkCondition を指定します。</param>
        public BCEInvoiceEDocLinkMethodContextBase_Find(BusinessResult result, string methodCode, BEEInvoiceEDocLinkCondition condition)
            : base(result, methodCode)
        {
            this.Condition = condition;
            this.Constraints.Add(new ExceptionConstraintConditionSpec());
        }

        public BusinessEntityResult<List<BEEInvoiceEDocLink>> Execute()
        {
            // A new result object is built here, so the BusinessResult passed to the constructor
            // is not the one returned.
            return new BusinessEntityResult<List<BEEInvoiceEDocLink>>
            {
                Target = DAFactory.Instance.CreateDAEDocLink().Select(this.Condition)
            };
        }
    }
}
