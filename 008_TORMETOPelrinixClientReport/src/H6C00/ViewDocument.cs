/*
 * Holds the H6C00 query results for the report view. ConvertView takes one batch per call from the
 * queue, adds its size to AddedRecordCount and appends it to AllResult. Failure passes a failed
 * BusinessEntityResult to FailedWithConstraint subscribers.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H6C00
{
    class ViewDocument
        : PelrinixReportViewDocumentBase<List<BEH6C00>>
    {
        /// <summary>
        /// Raised by Failure with the result wrapped in PelrinixReportEventArgs. Nothing happens when no
        /// handler is attached.
        /// </summary>
        public event EventHandler FailedWithConstraint;

        public List<BEH6C00> ReportResult
        {
            get { return m_ReportResult; }
        }

        public List<BEH6C00> AllResult
        {
            get { return m_AllResult; }
        }

        private readonly List<BEH6C00> m_ReportResult = new List<BEH6C00>();

        private readonly List<BEH6C00> m_AllResult = new List<BEH6C00>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ViewDocument()
            : base()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// Takes at most one batch per call, so several queued batches need several calls. An empty
        /// queue leaves the count and the list unchanged.
        /// </summary>
        protected override void ConvertView(Queue<List<BEH6C00>> queuedEntities)
        {
            if (queuedEntities.Count > 0)
            {
                List<BEH6C00> entities = queuedEntities.Dequeue();
                this.AddedRecordCount += entities.Count;
                this.AllResult.AddRange(entities);
            }
        }

        /// <summary>
        /// The result is passed as-is in the event args' Result for the handler to inspect.
        /// </summary>
        public void Failure(BusinessEntityResult<List<BEH6C00>> result)
        {
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(
                        this,
                        new PelrinixReportEventArgs()
                        {
                            Result = result
                        }
                    );
            }
        }
    }
}
