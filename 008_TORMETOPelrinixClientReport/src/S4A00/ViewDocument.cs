/*
 * Collects rows for the S4A00 report view: each ConvertView call takes at most one batch of
 * BES4A00 rows from the queue, adds its size to AddedRecordCount and appends it to AllResult.
 * Failure passes a failed business-entity result to FailedWithConstraint subscribers, wrapped in
 * S4A00ReportEventArgs.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.ClientTemplates;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S4A00 {

    /// <summary>
    /// 帳票参照ビュークラスです。
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES4A00>> {

        #region "項目名"

        /// <summary>
        /// The three lists are created once and exposed by reference through get-only properties,
        /// so callers change their contents rather than replace them.
        /// </summary>
        private readonly List<BES4A00> m_ReportResult = new List<BES4A00>();

        /// <summary>
        /// 画面デザイナで指定されたレコード件数(指定レコード件数)を超えないデータを取得。
        /// </summary>
        public List<BES4A00> ReportResult {
            get {
                return m_ReportResult;
            }
        }

        private readonly List<BES4A00> m_AllResult = new List<BES4A00>();

        /// <summary>
        /// 画面デザイナで指定されている指定レコード件数にかかわらず全てのデータを取得(Allのデータ)。
        /// </summary>
        public List<BES4A00> AllResult {
            get {
                return m_AllResult;
            }
        }

        private readonly List<BES4A00> m_ViewResult = new List<BES4A00>();

        /// <summary>
        /// 帳票出力を行うデータを取得。
        /// </summary>
        public List<BES4A00> ViewResult {
            get {
                return m_ViewResult;
            }
        }

        #endregion

        /// <summary>
        /// 画面を初期化します。
        /// </summary>
        public override void InitializeView() {
            base.InitializeView();
        }

        /// <summary>
        /// フォーマットのデータを準備します。
        /// </summary>
        /// <param name="queuedEntities">Entityの入ったQueueオブジェクト。</param>
        protected override void ConvertView(Queue<List<BES4A00>> queuedEntities) {
            // An empty queue leaves the count and AllResult unchanged; when several batches are
            // queued only the front one is taken per call.
            if (queuedEntities.Count > 0) {
                var result = queuedEntities.Dequeue();
                // For example, batches of 40 and then 25 rows over two calls give a count of 65,
                // with AllResult holding both batches in queue order.
                this.AddedRecordCount += result.Count;
                this.AllResult.AddRange(result);
            }
        }

        /// <summary>
        /// イベントを発生させます。
        /// </summary>
        /// <param name="result">結果。</param>
        public void Failure(BusinessEntityResult<List<BES4A00>> result) {
            // With no subscribers the call does nothing; otherwise this view is the sender.
            if (this.FailedWithConstraint != null) {
                this.FailedWithConstraint(this, new S4A00ReportEventArgs() { Result = result });
            }
        }

        public event EventHandler FailedWithConstraint;
    }

    /// <summary>
    /// Carries the failed result to FailedWithConstraint handlers, which receive plain EventArgs
    /// and must cast to this type to reach Result.
    /// </summary>
    internal class S4A00ReportEventArgs : EventArgs {

        public S4A00ReportEventArgs() {
        }

        public BusinessEntityResult<List<BES4A00>> Result { get; set; }
    }
}
