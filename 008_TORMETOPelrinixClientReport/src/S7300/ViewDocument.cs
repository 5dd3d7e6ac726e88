/*
 * Collects BES7300 result batches for the S7300 report: each ConvertView call dequeues at most one
 * list, adds its count to AddedRecordCount and appends its items to S7300Result. Failure raises
 * FailedWithConstraint with the result wrapped in PelrinixReportEventArgs, and does nothing when
 * no handler is attached.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.S7300
{
    class ViewDocument : PelrinixReportViewDocumentBase<List<BES7300>>
    {
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// Starts empty and grows only through ConvertView, unless replaced through the setter.
        /// </summary>
        List<BES7300> m_S7300Result = new List<BES7300>();
        public List<BES7300> S7300Result
        {
            get { return this.m_S7300Result; }
            set { this.m_S7300Result = value; }
        }

        public override void InitializeView()
        {
            base.InitializeView();

        }

        protected override void ConvertView(Queue<List<BES7300>> queuedEntities)
        {
            if (queuedEntities.Count > 0)
            {
                List<BES7300> entities = queuedEntities.Dequeue();
                this.AddedRecordCount += entities.Count;
                this.S7300Result.AddRange(entities);
            }
        }

        public void Failure(BusinessEntityResult<List<BES7300>> result)
        {
            if (FailedWithConstraint != null)
                FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
        }

    }

    class S7300ReprortEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BES7300>> Result { get; set; }
    }
}
