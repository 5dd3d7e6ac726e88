/*
 * Holds the BEH6200 rows shown by the H6200 view. ConvertView moves at most one queued batch per
 * call into H6200Result and adds that batch's size to AddedRecordCount. Failure wraps a failed
 * result in H6200ReportEventArgs and raises FailedWithConstraint when a handler is attached.
 */
using System;
using System.Collections.Generic;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H6200
{
    class ViewDocument : PelrinixReportViewDocumentBase<List<BEH6200>>
    {
        private List<BEH6200> m_H6200Result = new List<BEH6200>();
        public List<BEH6200> H6200Result
        {
            get { return m_H6200Result; }
            set { m_H6200Result = value; }
        }

        public event EventHandler FailedWithConstraint;
        public override void InitializeView()
        {
            base.InitializeView();
        }

        protected override void ConvertView(Queue<List<BEH6200>> queuedEntities)
        {
            if (queuedEntities.Count > 0)
            {
                // Only the head batch is taken; any later batches stay in the queue.
                List<BEH6200> list = queuedEntities.Dequeue();

                base.AddedRecordCount += list.Count;
                this.H6200Result.AddRange(list);
            }
        }

        public void Failure(BusinessEntityResult<List<BEH6200>> result)
        {
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new H6200ReportEventArgs() { Result = result });
            }
        }
    }

    class H6200ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BEH6200>> Result { get; set; }
    }
}
