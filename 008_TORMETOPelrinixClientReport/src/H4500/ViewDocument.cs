/*
 * Collects batches of BEH4500 results for the report view and passes business failures to
 * subscribers through an event that carries the failed result.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH4500>>
    {
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// Starts empty and grows as ConvertView appends batches; the setter replaces the whole
        /// list.
        /// </summary>
        private  List<BEH4500> m_H4500Result = new List<BEH4500>();
        public List<BEH4500> H4500Result {
            get {
                return this.m_H4500Result;
            }
            set { 
                this.m_H4500Result = value;
            }
        }

        public override void InitializeView()
        {
            base.InitializeView();     
        }

        protected override void ConvertView(Queue<List<BEH4500>> queuedEntities)
        {
            // Each call takes at most one batch off the queue, adding its size to AddedRecordCount
            // and its entries to H4500Result; an empty queue does nothing.
            if (0 < queuedEntities.Count) {
                var data = queuedEntities.Dequeue();
                this.AddedRecordCount += data.Count;
                this.H4500Result.AddRange(data);
            }
        }

        /// <summary>
        /// 業務受信後に処理失敗（エラーメッセージ・ワーニングメッセージ）する
        /// </summary>
        public void Failure(BusinessEntityResult<List<BEH4500>> result)
        {
            // Without subscribers the failure is dropped; with them, each receives an
            // H4500ReportEventArgs whose Result is the passed result.
            if (this.FailedWithConstraint != null) {
                this.FailedWithConstraint(this, new H4500ReportEventArgs() { Result =  result });
            }
        }

    }
    internal class H4500ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BEH4500>> Result { get; set; }
    }
}
