/*
 * Collects S6800 results for a form that shows a view. Each ConvertView call takes one batch from
 * the queue, adds its size to AddedRecordCount and appends its records to S6800Result. Failure
 * hands a failed business result to FailedWithConstraint subscribers through S6800ReportEventArgs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;


namespace TORMETO.Pelrinix.Client.Report.S6800
{
    /// <summary>
    /// フォームにビューが存在する場合の出力ドキュメント<br />
    /// S6800:発生記録請求一覧表
    /// </summary>
    class ViewDocument
        : PelrinixReportViewDocumentBase<List<BES6800>>
    {
        /// <summary>
        /// S6800の処理結果
        /// </summary>
        private List<BES6800> m_S6800Result = new List<BES6800>();

        #region プロパティ

        /// <summary>
        /// S6800の処理結果
        /// </summary>
        public List<BES6800> S6800Result
        {
            get { return m_S6800Result; }
            // Assigning a new list changes where later ConvertView calls append.
            set { m_S6800Result = value; }
        }

        #endregion

        #region イベント
        /// <summary>
        /// 業務処理上のエラーに伴うレポート出力処理中断時の通知イベント
        /// </summary>
        public event EventHandler FailedWithConstraint;

        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// 描画形式のためのデータ整形メソッド<br />
        /// キューから取り出したエンティティを処理結果に追加する。
        /// </summary>
        protected override void ConvertView(Queue<List<BES6800>> queuedEntities)
        {
            // Only one list is dequeued per call, even when more are waiting. An empty queue
            // leaves the result and the count unchanged.
            if (queuedEntities.Count > 0)
            {
                List<BES6800> entityList = queuedEntities.Dequeue();
                // Counts add up across calls; for example, batches of 10 and 5 give 15.
                this.AddedRecordCount += entityList.Count;

                this.S6800Result.AddRange(entityList);
            }
        }

        /// <summary>
        /// 業務処理上のエラーをビューに対して通知し<br />
        /// レポートの出力を中断する
        /// </summary>
        public void Failure(BusinessEntityResult<List<BES6800>> result)
        {
            // With no subscribers, the failure raises nothing and is not reported anywhere.
            if (this.FailedWithConstraint != null)
            {
                // The event is a plain EventHandler, so handlers cast the EventArgs to
                // S6800ReportEventArgs to reach Result.
                this.FailedWithConstraint(this, new S6800ReportEventArgs() { Result = result });
            }
        }
    }

    /// <summary>
    /// レポートイベント用引数<br />
    /// 自画面のイベントと処理クラスの間のデータ通知に使用する
    /// </summary>
    class S6800ReportEventArgs : EventArgs
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        public BusinessEntityResult<List<BES6800>> Result { get; set; }
    }
}
