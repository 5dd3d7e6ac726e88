/*
 * Sets up a lookup of one e-document link by id. When forUpdate is true, a lock constraint is
 * registered before the existence check, so locking happens first.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.EITool
{
    class BCEInvoiceEDocLinkMethodContextBase_Get : BCEInvoiceEDocLinkMethodContextBase
    {
        public BCEInvoiceEDocLinkMethodContextBase_Get(BusinessResult result, string methodCode, int id, bool forUpdate)
            : base(result, methodCode)
        {
            this.TargetId = id;

            // 整合性制約
            if (forUpdate)
            {
                this.Constraints.Add(new ConstraintBeginLock());
            }
            this.Constraints.Add(new ConstraintExist(false));
        }
    }
}
