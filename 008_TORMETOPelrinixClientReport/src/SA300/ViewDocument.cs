/*
 * Collects SA300 results as they arrive. Each ConvertView call takes at most one list from the
 * queue, adds its count to AddedRecordCount and appends its rows to AllResult. Failure raises
 * FailedWithConstraint with the failed result wrapped in SA300ReportEventArgs.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA300
{
    /// <summary>
    /// 製品受払帳表示ドキュメントクラス。
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BESA300>>
    {
        /// <summary>
        /// 制約エラー時のイベント。
        /// </summary>
        public event EventHandler FailedWithConstraint;

        private readonly List<BESA300> m_ReportResult = new List<BESA300>();
        /// <summary>
        /// Accumulates rows in dequeue order across ConvertView calls.
        /// </summary>
        private readonly List<BESA300> m_AllResult = new List<BESA300>();

        public List<BESA300> ReportResult
        {
            get { return this.m_ReportResult; }
        }

        public List<BESA300> AllResult
        {
            get
            {
                return this.m_AllResult;
            }
        }

        /// <summary>
        /// この出力フォームが独自に持つ状態を初期化します。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// データをタスクから受け取ったら、いったん保存しておき
        /// 全部のタスクが終了してから、描画処理を行うように、表示を変換する
        /// </summary>
        /// <param name="queuedEntities">エンティティのキュー。</param>
        protected override void ConvertView(Queue<List<BESA300>> queuedEntities)
        {
            // Only one list is dequeued per call, so further queued lists wait for later calls; an
            // empty queue changes nothing.
            if (queuedEntities.Count > 0)
            {
                List<BESA300> dataTable = queuedEntities.Dequeue();
                base.AddedRecordCount += dataTable.Count;
                this.AllResult.AddRange(dataTable);

            }
        }

        public void Failure(BusinessEntityResult<List<BESA300>> result)
        {
            // With no subscribers, nothing is raised and the result is not passed on.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new SA300ReportEventArgs { Result = result });
            }
        }
    }

    /// <summary>
    /// 製品受払帳ドキュメントの制約エラー等の指定値を保持する。
    /// </summary>
    internal class SA300ReportEventArgs : EventArgs
    {
        /// <summary>
        /// 処理結果。
        /// </summary>
        public BusinessEntityResult<List<BESA300>> Result { get; set; }
    }
}
