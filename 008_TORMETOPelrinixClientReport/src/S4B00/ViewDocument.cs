/*
 * Collects result rows for the S4B00 checklist view and reports failures through an event.
 * ConvertView overrides the base view document: it takes one batch of rows from the queue, adds
 * its row count to AddedRecordCount and appends the rows to S4B00Result. Failure wraps a business
 * result in S4B00ReportEventArgs and raises FailedWithConstraint. Because the event is a plain
 * EventHandler, handlers must cast the EventArgs to read Result.
 */
namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    using System;
    using System.Collections.Generic;

    using TORMETO.BaseFramework;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;

    /// <summary>
    /// はじめてお取引商品チェックリスト（得意先別）の処理を表します。
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES4B00>>
    {
        /// <summary>
        /// 品目リストの商品群は表示用変数.
        /// </summary>
        private readonly List<BES4B00> m_S4B00Result = new List<BES4B00>();

        /// <summary>
        /// 品目リストの商品群は表示用変数.
        /// </summary>
        private readonly List<BES4B00> m_S4B00ViewResult = new List<BES4B00>();

        /// <summary>
        /// S4B00Result
        /// </summary>
        public List<BES4B00> S4B00Result
        {
            get
            {
                return this.m_S4B00Result;
            }
        }

        /// <summary>
        /// S4B00ViewResult.
        /// </summary>
        public List<BES4B00> S4B00ViewResult
        {
            get
            {
                return this.m_S4B00ViewResult;
            }
        }

        /// <summary>
        /// FailedWithConstraintイベント.
        /// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// 初期化処理を実行します。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// 集計作業テーブルより取得したデータを結果リストに追加します。
        /// </summary>
        /// <param name="queuedEntities">集計作業テーブルより取得したデータ.</param>
        protected override void ConvertView(Queue<List<BES4B00>> queuedEntities)
        {
            // Only one batch is taken per call even when more are queued. An empty queue is a
            // no-op, since Dequeue on an empty Queue throws InvalidOperationException.
            if (queuedEntities.Count > 0)
            {
                var bes4B00s = queuedEntities.Dequeue();
                // The count grows by rows, not batches: a batch of 3 rows adds 3.
                this.AddedRecordCount += bes4B00s.Count;

                this.S4B00Result.AddRange(bes4B00s);
            }
        }

        /// <summary>
        /// Results the specified processes.
        /// </summary>
        /// <param name="result">The result.</param>
        public void Failure(BusinessEntityResult<List<BES4B00>> result)
        {
            // When no handler is attached, the event is not raised; invoking the null delegate
            // would throw NullReferenceException.
            if (this.FailedWithConstraint != null)
            {
                this.FailedWithConstraint(this, new S4B00ReportEventArgs { Result = result });
            }
        }
    }

    /// <summary>
    /// ConstraintCheckEventArgs
    /// </summary>
    internal class S4B00ReportEventArgs : EventArgs
    {
        /// <summary>
        /// Resultの取得
        /// </summary>
        public BusinessEntityResult<List<BES4B00>> Result
        {
            // The setter is public so that Failure can fill Result in an object initializer.
            get;
            set;
        }
    }
}
