/*
 * Collects the S2400 shipment list records for the view output. Each ConvertView call takes the
 * first queued record list, adds its size to AddedRecordCount and appends its records to
 * S2400Result. Failure forwards a failed result to subscribers of FailedWithConstraint, wrapped in
 * S2400ReportEventArgs.
 */
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;

using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using System;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// S2400出荷一覧表印刷（D-VIEW）
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES2400>>
    {
        #region Private Variables

        /// <summary>
        /// 帳票出力オブジェクト
        /// </summary>
        private readonly List<BES2400> m_ReportResult = new List<BES2400>();

        /// <summary>
        /// S2400出力オブジェクト
        /// </summary>
        private List<BES2400> m_S2400Result = new List<BES2400>();

        #endregion Private Variables

        /// <summary>
        /// エラーが発生した時に呼ばれます。
        /// </summary>
        public event EventHandler FailedWithConstraint;

        public List<BES2400> ReportResult
        {
            get
            {
                return m_ReportResult;
            }
        }

        /// <summary>
        /// S2400出力オブジェクト
        /// </summary>
        public List<BES2400> S2400Result
        {
            get { return m_S2400Result; }
            // The setter replaces the list, so later ConvertView calls append to the new list, not
            // the old one.
            set { m_S2400Result = value; }
        }

        #region Event Handlers

        /// <summary>
        /// DataEntityにデータを出力する時に利用される初期化メソッド
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }
        #endregion Event Handlers


        #region Private Methods

        protected override void ConvertView(Queue<List<BES2400>> queuedEntities)
        {
            // An empty queue changes nothing, and only one list is taken per call; any other
            // queued lists stay in the queue.
            if (queuedEntities.Count > 0)
            {
                var recordList = queuedEntities.Dequeue() as List<BES2400>;
                // The running record count grows by the list size before the records are appended.
                base.AddedRecordCount += recordList.Count;

                this.S2400Result.AddRange(recordList);
            }
        }

        public void Failure(BusinessEntityResult<List<BES2400>> result)
        {
            // With no subscriber attached, the failure is not reported anywhere; otherwise the
            // view is the sender and the result travels in the event arguments.
            if (this.FailedWithConstraint != null)
            {
                this.FailedWithConstraint(this,
                  new S2400ReportEventArgs() { Result = result });
            }
        }

        #endregion Private Methods
    }
}
