/*
 * Inserts a list of e-document link entities in one batch: the constructor stores the list and
 * registers collection-level null and spec constraints. Execute puts the data-access result into
 * the BusinessResult given to the constructor and returns it.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    class BCEInvoiceEDocLinkMethodContextBase_BatchCreate : BCEInvoiceEDocLinkMethodContextBase
    {
        public BCEInvoiceEDocLinkMethodContextBase_BatchCreate(BusinessResult result, string methodCode, List<BEEInvoiceEDocLink> targets)
            : base(result, methodCode)
        {
            this.Targets = targets;

            // 整合性制約
            this.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEEInvoiceEDocLink>());
            this.Constraints.Add(new ExceptionConstraintCollectionSpec<BEEInvoiceEDocLink>());
        }

        public BusinessEntityResult<List<BEEInvoiceEDocLink>> Execute()
        {
            // The cast requires the constructor to have received a
            // BusinessEntityResult<List<BEEInvoiceEDocLink>>; any other result type throws
            // InvalidCastException here.
            var result = (BusinessEntityResult<List<BEEInvoiceEDocLink>>)this.BusinessResult;

            // Duplicate-key and reference violations are rethrown unchanged, and result.Target is
            // then never set.
            try
            {
                result.Target = DAFactory.Instance.CreateDAEDocLink().BatchInsert(this.Targets);
            }
            catch (DuplicateKeyConstraintException)
            {
                throw;
            }
            catch (ReferenceConstraintException)
            {
                throw;
            }

            return result;
        }
    }
}
