/*
 * Holds the view's two result lists: AllResult for raw rows and ReportResult for display rows,
 * both also filled by the report controller. ConvertView appends queued batches to AllResult, and
 * Failure passes a failed result to FailedWithConstraint subscribers.
 */
namespace TORMETO.Pelrinix.Client.Report.SE300
{
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;

    class ViewDocument : PelrinixReportViewDocumentBase<List<BESE300>>
    {
        public event EventHandler FailedWithConstraint;

        private readonly List<BESE300> m_ReportResult = new List<BESE300>();
        private readonly List<BESE300> m_AllResult = new List<BESE300>();

        public List<BESE300> ReportResult { get { return this.m_ReportResult; } }

        public List<BESE300> AllResult { get { return this.m_AllResult; } }

        public override void InitializeView()
        {
            base.InitializeView();
        }


        /// <summary>
        /// Takes at most one batch per call, adds its size to AddedRecordCount and appends it to
        /// AllResult only; ReportResult is left unchanged here.
        /// </summary>
        protected override void ConvertView(Queue<List<BESE300>> queuedEntities)
        {
            if (queuedEntities.Count > 0)
            {
                List<BESE300> entities = queuedEntities.Dequeue();
                base.AddedRecordCount += entities.Count;

                AllResult.AddRange(entities);
            }
        }

        /// <summary>
        /// 結果の取得に失敗したときの処理
        /// </summary>
        public void Failure(BusinessEntityResult<List<BESE300>> result)
        {
            // With no subscriber nothing happens; otherwise the handler receives the failed result
            // inside PelrinixReportEventArgs.
            if (this.FailedWithConstraint != null)
            {
                this.FailedWithConstraint(this, new PelrinixReportEventArgs()
                {
                    Result = result
                });
            }
        }
    }
}
