/*
 * Collects BEH2300 results for the H2300 report view and reports failures through an event.
 * ConvertView appends one queued batch to H2300Result and adds its size to AddedRecordCount.
 * Failure wraps a result in H2300ReportEventArgs and raises FailedWithConstraint.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using System.Collections.Generic;
using System;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H2300
{
	internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH2300>>
    {
        private List<BEH2300> m_H2300Result = new List<BEH2300>();
        
        /// <summary>
        /// 必須日付け設定がないイベント領域
        /// </summary>
        public event EventHandler FailedWithConstraint;
        
        public List<BEH2300> H2300Result
        {
            get { return this.m_H2300Result; }
            set { this.m_H2300Result = value; }
        }

        public override void InitializeView()
        {
            base.InitializeView();
        }

        protected override void ConvertView(Queue<List<BEH2300>> queuedEntities)
        {
            // Only one batch is taken per call; an empty queue changes nothing.
            if (queuedEntities.Count > 0)
            {
                List<BEH2300> entities = queuedEntities.Dequeue();
                AddedRecordCount += entities.Count;
                H2300Result.AddRange(entities);
            }
        }

        public void Failure(BusinessEntityResult<List<BEH2300>> result)
        {
            // With no subscribers the failure is not reported anywhere.
            if (this.FailedWithConstraint != null)
            {
                this.FailedWithConstraint(this, new H2300ReportEventArgs { Result = result });
            }
        }
    }
}
