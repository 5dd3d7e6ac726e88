/*
 * Collects S3200 report rows that arrive in queued batches into AllResult and adds each batch's
 * size to AddedRecordCount. Failure lets a caller raise FailedWithConstraint with the failing
 * result wrapped in S3200ReportEventArgs.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S3200
{
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES3200>>
    {
        private readonly List<BES3200> m_ReportResult = new List<BES3200>();
        private readonly List<BES3200> m_AllResult = new List<BES3200>();
        public event System.EventHandler FailedWithConstraint;

        public List<BES3200> ReportResult
        {
            get { return m_ReportResult; }
        }

        public List<BES3200> AllResult
        {
            get { return m_AllResult; }
        }
        
        public override void InitializeView()
        {
            base.InitializeView();
        }

        protected override void ConvertView(Queue<List<BES3200>> queuedEntities)
        {
            // Only one batch is taken per call, and any further batches stay queued; an empty
            // queue leaves the rows and the count unchanged.
            if(queuedEntities.Count > 0)
            {
                List<BES3200> entities = queuedEntities.Dequeue();
                AddedRecordCount += entities.Count;
                AllResult.AddRange(entities);
            }
        }

        public void Failure(BusinessEntityResult<List<BES3200>> result)
        {
            // With no handler attached nothing happens; otherwise the sender is this document.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new S3200ReportEventArgs{Result = result });
            }
        }
    }

    internal class S3200ReportEventArgs : System.EventArgs
    {
        public S3200ReportEventArgs()
        {
        }
        /// <summary>
        /// Filled by ViewDocument.Failure with the result passed to it.
        /// </summary>
        public BusinessEntityResult<List<BES3200>> Result { get; set; }
    }
}
