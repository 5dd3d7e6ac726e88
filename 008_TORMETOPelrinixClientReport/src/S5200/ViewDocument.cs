/*
 * Collects settlement list (BES5200) rows fetched for the report. Each ConvertView call dequeues
 * at most one batch, adds its size to AddedRecordCount and appends it to AllResult in arrival
 * order. Both lists are readonly fields created with the instance and exposed by reference, so
 * callers read and change the same list objects. Failure reports a failed fetch to
 * FailedWithConstraint listeners inside a PelrinixReportEventArgs.
 */
using System;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    /// <summary>
    /// 精算一覧表の取得結果を保持するViewドキュメントです。
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<System.Collections.Generic.List<BES5200>>
    {
        /// <summary>
        /// 入力エラーがあるときのイベントです。
        /// </summary>
        public event EventHandler FailedWithConstraint;
        /// <summary>
        /// 帳票結果のリスト
        /// </summary>
        private readonly System.Collections.Generic.List<BES5200> m_ReportResult = new System.Collections.Generic.List<BES5200>();

        /// <summary>
        /// 取得結果全体のリスト
        /// </summary>
        private readonly System.Collections.Generic.List<BES5200> m_AllResult = new System.Collections.Generic.List<BES5200>();

        /// <summary>
        /// 帳票結果のリスト
        /// </summary>
        public System.Collections.Generic.List<BES5200> ReportResult
        {
            get
            {
                return m_ReportResult;
            }
        }

        /// <summary>
        /// 取得結果全体のリスト
        /// </summary>
        public System.Collections.Generic.List<BES5200> AllResult
        {
            get
            {
                return m_AllResult;
            }
        }

        /// <summary>
        /// View初期化時に行う処理を記述します。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// 取得結果をViewに追加します。
        /// </summary>
        /// <param name="queuedEntities">取得結果のキュー</param>
        protected override void ConvertView(System.Collections.Generic.Queue<System.Collections.Generic.List<BES5200>> queuedEntities)
        {
            // Only one batch is taken per call; any others stay queued for later calls.
            if (queuedEntities.Count > 0)
            {
                System.Collections.Generic.List<BES5200> result = queuedEntities.Dequeue();

                // The count grows by the batch size before the rows are appended.
                AddedRecordCount += result.Count; 

                AllResult.AddRange(result);
            }
        }

        /// <summary>
        /// 取得に失敗したときにエラーを通知します。
        /// </summary>
        /// <param name="result">エラー情報</param>
        public void Failure(BusinessEntityResult<System.Collections.Generic.List<BES5200>> result)
        {
            if (this.FailedWithConstraint != null)
            {
                // The event fires only when at least one handler is attached.
                this.FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
            }
        }

    }
}
