/*
 * Gathers the BEH5400 result batches that the base report view queues up, appending each batch to
 * AllResult and adding its size to AddedRecordCount. Failed results are passed on to any handler
 * of FailedWithConstraint.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H5400
{
	internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH5400>>
	{
        /// <summary>
        /// 受信したDocumentエンティティ群
        /// </summary>
        public List<BEH5400> AllResult { get; } = new List<BEH5400>();
        /// <summary>
        /// Reportに渡すDocumentエンティティ群
        /// </summary>
        public List<BEH5400> ReportResult { get; } = new List<BEH5400>();

        public event EventHandler FailedWithConstraint;

        public override void InitializeView()
		{
			base.InitializeView();
		}

        /// <summary>
        /// Takes at most one batch per call and does nothing when the queue is empty; for example,
        /// a batch of 5 records raises AddedRecordCount by 5.
        /// </summary>
        protected override void ConvertView(Queue<List<BEH5400>> queuedEntities)
        {
            if (queuedEntities.Count > 0)
            {
                List<BEH5400> md = queuedEntities.Dequeue();
                base.AddedRecordCount += md.Count;
                this.AllResult.AddRange(md);
            }
        }

        public void Failure(BusinessEntityResult<List<BEH5400>> result)
        {
            // Raising is skipped when nothing is subscribed, and the handler gets the result
            // wrapped in PelrinixReportEventArgs.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new PelrinixReportEventArgs { Result = result });
            }
        }
    }
}
