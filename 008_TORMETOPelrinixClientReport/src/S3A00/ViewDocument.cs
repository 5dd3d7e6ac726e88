/*
 * Holds the S3A00 search rows for display. ConvertView moves queued batches into S3A00Result and
 * adds each batch size to AddedRecordCount. Failure hands a failed result to FailedWithConstraint
 * subscribers inside an S3A00ReportEventArgs.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S3A00 {
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES3A00>> {
        public event EventHandler FailedWithConstraint;
        /// <summary>
        /// The list is created with the object and never replaced, so S3A00Result returns the same
        /// instance throughout.
        /// </summary>
        private List<BES3A00> m_S3A00Result = new List<BES3A00>();

        public List<BES3A00> S3A00Result {
            get { return m_S3A00Result; }
        }

        #region IViewDocument メンバ
        /// <summary>
        /// ビューの初期化を行う
        /// </summary>
        public override void InitializeView() {
            base.InitializeView();
        }

        protected override void ConvertView(Queue<List<BES3A00>> queuedEntities) {
            // An empty queue changes nothing. With several batches queued, only the first is taken
            // and the rest wait for later calls.
            if (queuedEntities.Count > 0) {
                var list = queuedEntities.Dequeue();
                base.AddedRecordCount += list.Count;
                this.S3A00Result.AddRange(list);


            }
        }

        public void Failure(BusinessEntityResult<List<BES3A00>> result) {
            if (FailedWithConstraint != null) {
                FailedWithConstraint(
                    this,
                    new S3A00ReportEventArgs {
                        Result = result,
                    });
            }
        }
        #endregion
    }

    class S3A00ReportEventArgs : EventArgs {
        public BusinessEntityResult<List<BES3A00>> Result { get; set; }
    }
}
