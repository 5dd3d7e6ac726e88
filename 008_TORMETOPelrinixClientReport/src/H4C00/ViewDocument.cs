/*
 * Collects the H4C00 result lists handed over through a queue into one list, and reports failures
 * to subscribers through FailedWithConstraint.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    internal class ViewDocument
        : PelrinixReportViewDocumentBase<List<BEH4C00>>
    {
        /// <summary>
        /// BEH4C00へのキャストが可能な場合の処理
        /// </summary>
        /// <param name="queuedEntities"></param>
        protected override void ConvertView(Queue<List<BEH4C00>> queuedEntities)
        {
            // Each call takes at most one batch off the queue, and an empty queue changes nothing.
            // The running AddedRecordCount grows by the number of entities added.
            if (queuedEntities.Count > 0)
            {
                var views = queuedEntities.Dequeue();
                AddedRecordCount += views.Count;
                H4C00Result.AddRange(views);
            }
        }

        List<BEH4C00> m_H4C00Result = new List<BEH4C00>();
        /// <summary>
        /// The setter replaces the list itself, so later batches are appended to the new list.
        /// </summary>
        public List<BEH4C00> H4C00Result
        {
            get { return m_H4C00Result; }
            set { m_H4C00Result = value; }
        }

        readonly List<BEH4C00> m_H4C00ViewResult = new List<BEH4C00>();
        /// <summary>
        /// The field is readonly, so the reference never changes, but the list it holds can still
        /// be changed through the getter.
        /// </summary>
        public List<BEH4C00> H4C00ViewResult
        {
            get { return m_H4C00ViewResult; }
        }

        /// <summary>
        /// Wraps the result in H4C00ReportEventArgs and raises FailedWithConstraint with this
        /// document as sender. It does nothing when no handler is attached.
        /// </summary>
        public void Failure(BusinessEntityResult<List<BEH4C00>> result)
        {
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new H4C00ReportEventArgs { Result = result });
            }
        }

        public event System.EventHandler FailedWithConstraint;
    }

    /// <summary>
    /// Carries the failed result to FailedWithConstraint handlers.
    /// </summary>
    internal class H4C00ReportEventArgs
        : System.EventArgs
    {
        public BusinessEntityResult<List<BEH4C00>> Result { get; set; }
    }
}
