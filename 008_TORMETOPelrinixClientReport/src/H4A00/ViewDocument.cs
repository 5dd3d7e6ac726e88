/*
 * Gathers H4A00 report records in batches and passes failed results on to subscribers. Each call
 * to ConvertView moves one queued batch into AllResult and adds its size to the base record count.
 * Failure wraps a failed result in H4A00ReportEventArgs and raises FailedWithConstraint.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H4A00
{
    class ViewDocument : PelrinixReportViewDocumentBase<List<BEH4A00>>
    {
        public event EventHandler FailedWithConstraint;

        readonly List<BEH4A00> m_ReportResult = new List<BEH4A00>();
        public List<BEH4A00> ReportResult { get { return m_ReportResult; } }

        readonly List<BEH4A00> m_AllResult = new List<BEH4A00>();
        public List<BEH4A00> AllResult { get { return m_AllResult; } }

        public override void InitializeView()
        {
            base.InitializeView();

        }
        /// <summary>
        /// Takes at most one batch per call, even when more are queued. An empty queue leaves the
        /// count and AllResult unchanged. For example, a batch of 3 raises AddedRecordCount from 5
        /// to 8.
        /// </summary>
        protected override void ConvertView(Queue<List<BEH4A00>> queuedEntities)
        {
            if (queuedEntities.Count > 0)
            {
                var bizObj = queuedEntities.Dequeue();
                base.AddedRecordCount += bizObj.Count;
                AllResult.AddRange(bizObj);
            }
        }

        public void Failure(BusinessEntityResult<List<BEH4A00>> result)
        {
            // Raising the event with no subscribers would throw a NullReferenceException, so the
            // event fires only when a handler is attached.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new H4A00ReportEventArgs
                {
                    Result = result
                });
            }
        }
    }

    /// <summary>
    /// Hands the failed result to FailedWithConstraint handlers.
    /// </summary>
    class H4A00ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BEH4A00>> Result { get; set; }
    }
}
