/*
 * Collects BES5500 result batches for the S5500 view into the single list held in
 * S5500Result.Target, counting the added records for the progress bar. It also lets callers report
 * a failed result to subscribers of FailedWithConstraint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.S5500
{
	internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES5500>>
	{
        private BusinessEntityResult<List<BES5500>> m_S5500Result = new BusinessEntityResult<List<BES5500>>();
        public BusinessEntityResult<List<BES5500>> S5500Result
		{
            get { return m_S5500Result; }
            set { m_S5500Result = value; }
		}

        /// <summary>
        /// View初期化処理
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// Takes at most one batch per call; an empty queue leaves both the list and the count
        /// unchanged.
        /// </summary>
        protected override void ConvertView(Queue<List<BES5500>> queuedEntities)
        {
            if (queuedEntities.Count > 0)
            {
                List<BES5500> view = queuedEntities.Dequeue();
                // プログレスバー用
                AddedRecordCount += view.Count;

                this.S5500Result.Target.AddRange(view);
            }
        }
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// Does nothing when no handler is subscribed; otherwise it passes the result to the
        /// handlers in a PelrinixReportEventArgs.
        /// </summary>
        public void Failure(BusinessEntityResult<List<BES5500>> result)
        {
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new PelrinixReportEventArgs { Result = result });
            }
        }
	}

    internal class S5500ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BES5500>> Result
        {
            get;
            set;
        }
    }
}
