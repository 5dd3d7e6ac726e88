/*
 * Holds the report rows for one display state in two lists: ReportResult is bound to the screen,
 * and AllResult is used for output. ReportController replaces both lists in full when it reflects
 * a calculation result. ConvertView appends queued batches to AllResult alone and adds to the
 * record count. Failure passes a failed result to any FailedWithConstraint subscribers.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S6400
{
    /// <summary>
    /// 支払実績表のView用ドキュメントクラス
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES6400>>
    {
        #region Event (Fields)

        /// <summary>
        /// バリデーション例外が発生したイベント
        /// </summary>
        public event EventHandler FailedWithConstraint;

        #endregion

        #region Field (Search)

        /// <summary>リポートリスト</summary>
        private readonly List<BES6400> m_ReportResult = new List<BES6400>();

        #endregion

        #region Field (Output)

        /// <summary>全リスト(印刷用)</summary>
        private readonly List<BES6400> m_AllResult = new List<BES6400>();

        #endregion

        #region Search

        /// <summary>
        /// バインド表示用リスト
        /// </summary>
        public List<BES6400> ReportResult
        {
            get
            {
                // The field is readonly, so the list object never changes. Callers clear and
                // refill it instead.
                return this.m_ReportResult;
            }
        }

        #endregion

        #region Output

        /// <summary>
        /// 印刷用全データリスト
        /// </summary>
        public List<BES6400> AllResult
        {
            get
            {
                // This list holds the original entities, while ReportResult holds their clones.
                return this.m_AllResult;
            }
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// 初期表示を行います。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// 受け取りキューからメッセージを表示します。
        /// </summary>
        protected override void ConvertView(Queue<List<BES6400>> queuedEntities)
        {
            // Only one batch is taken per call, even if more are queued. An empty queue does
            // nothing. ReportResult is not updated here.
            if (queuedEntities.Count > 0)
            {
                List<BES6400> entities = queuedEntities.Dequeue();

                base.AddedRecordCount += entities.Count;
                this.AllResult.AddRange(entities);
            }
        }
        #endregion

        #region Failure

        /// <summary>
        /// 論理エラーを報告する
        /// </summary>
        public void Failure(BusinessEntityResult<List<BES6400>> result)
        {
            // With no subscribers, the failure is not reported anywhere.
            if (this.FailedWithConstraint != null)
            {
                this.FailedWithConstraint(this, new PelrinixReportEventArgs { Result = result });
            }
        }

        #endregion

    }
}
