/*
 * Logically deletes a list of received e-invoices one at a time through
 * BCReceivedEInvoice.Erase_Logical and gathers one outcome per entity into a single result list.
 * The constructor stores the targets and registers a not-null constraint and a spec constraint for
 * the collection. Execute walks Targets and records each entity's own error code and message when
 * its erase reports an Exception status. At the end it marks the whole list as failed if any item
 * failed, so callers must read the individual results to learn which entities were not deleted.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.EITool
{
    /// <summary>
    /// 一括削除（論理削除）メソッドコンテキスト
    /// </summary>
    public class BCReceivedEInvoiceMethodContext_BatchErase_Logical : BCReceivedEInvoiceMethodContextBase<EInvoiceBusinessEntityResultList<BEReceivedEInvoice>>, ICollectionMethodContext<BEReceivedEInvoice>
    {
        /// <summary>
        /// 削除対象データ一覧
        /// </summary>
        public List<BEReceivedEInvoice> Targets { get; set; }

        /// <summary>
        /// basic comsractor
        /// </summary>
        /// <param name="methodCode"></param>
        /// <param name="targets"></param>
        public BCReceivedEInvoiceMethodContext_BatchErase_Logical(string methodCode, List<BEReceivedEInvoice> targets)
          : base(new EInvoiceBusinessEntityResultList<BEReceivedEInvoice>(), methodCode)
        {
            this.Targets = targets;
            this.Constraints.Add(new ExceptionConstraintCollectionNotNull<BEReceivedEInvoice>());
            this.Constraints.Add(new ExceptionConstraintCollectionSpec<BEReceivedEInvoice>());
        }

        /// <summary>
        /// execute
        /// </summary>
        /// <returns></returns>
        public override EInvoiceBusinessEntityResultList<BEReceivedEInvoice> Execute()
        {
            var businessResultList = (EInvoiceBusinessEntityResultList<BEReceivedEInvoice>)this.BusinessResult;
            foreach (var entity in this.Targets)
            {
                var result = new BusinessEntityResult<BEReceivedEInvoice>();
                result.Target = entity;
                try
                {
                    // A new BCReceivedEInvoice is created for each entity. Only an Exception
                    // status is copied onto the item; any other status leaves the item's result as
                    // it was constructed.
                    BusinessResult eraseResult = new BCReceivedEInvoice().Erase_Logical(entity);
                    if (eraseResult.Status == BusinessStatus.Exception)
                        result.SetErrorInfo(eraseResult.ErrorCode, eraseResult.ErrorMessage);
                }
                finally
                {
                    // This runs in finally, so the entry for this entity is added even when
                    // Erase_Logical throws. The exception still propagates, which ends the loop
                    // before any later targets are handled.
                    businessResultList.Target.Add(result);
                }
            }
            if (businessResultList.Target.Any(result => result.Status == BusinessStatus.Exception))
                this.BusinessResult.SetErrorInfo(this.MethodCode + "565", "削除に失敗したデータがあります。個別の処理結果を確認してください。");
            return businessResultList;
        }
    }
}
