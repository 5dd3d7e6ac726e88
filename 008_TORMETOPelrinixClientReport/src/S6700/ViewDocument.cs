/*
 * Collects transfer records for the report view and passes failures on to listeners. ConvertView
 * moves at most one queued batch per call into S6700Result and adds its size to AddedRecordCount.
 * Failure raises FailedWithConstraint with the failed result wrapped in S6700ReportEventArgs.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using static TORMETO.Pelrinix.BusinessEntity.BES6700;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S6700
{
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES6700>>
    {
        /// <summary>
        /// Starts empty, so AddRange works before any setter call; the setter replaces the list
        /// outright.
        /// </summary>
        private List<BES6700> m_S6700Result = new List<BES6700>();
        public event EventHandler FailedWithConstraint;

        public List<BES6700> S6700Result
        {
            get { return m_S6700Result; }
            set { m_S6700Result = value; }
        }

        public override void InitializeView()
        {
            base.InitializeView();
        }

        protected override void ConvertView(Queue<List<BES6700>> queuedEntities)
        {
            if (queuedEntities.Count > 0)
            {
                List<BES6700> tmpList = queuedEntities.Dequeue();
                AddedRecordCount += tmpList.Count;
                this.S6700Result.AddRange(tmpList);
            }
        }


        public void Failure(BusinessEntityResult<List<BES6700>> result)
        {
            // The event is raised only when a handler is attached; without one, the failure is not
            // passed on.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new S6700ReportEventArgs { Result = result });
            }
        }
    }

    internal class S6700ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BES6700>> Result
        {
            get;
            set;
        }
    }
}
