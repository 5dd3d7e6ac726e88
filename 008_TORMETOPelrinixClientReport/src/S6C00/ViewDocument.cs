/*
 * Holds the rows for the screen. AllResult has the raw rows and ReportResult has the reshaped
 * rows. Both lists are created once, and ReportController and ConvertView fill them in place.
 * ConvertView moves one queued batch into AllResult and counts it. Failure passes a result to any
 * FailedWithConstraint subscribers.
 */
namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    using System;
    using System.Collections.Generic;
    using TORMETO.BaseFramework;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;

    /// <summary>
    /// 抽出データクラスです。
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES6C00>>
    {
        /// <summary>
        /// 帳票作成用データ
        /// </summary>
        private readonly List<BES6C00> m_ReportResult = new List<BES6C00>();

        /// <summary>
        /// 全取得データ
        /// </summary>
        private readonly List<BES6C00> m_AllResult = new List<BES6C00>();

        /// <summary>
        /// ConstraintExceptionが発生した場合に発生させるイベントです。
        /// </summary>
        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// 帳票作成用データを取得します。
        /// </summary>
        public List<BES6C00> ReportResult
        {
            get { return this.m_ReportResult; }
        }

        /// <summary>
        /// 全取得データを取得します。
        /// </summary>
        public List<BES6C00> AllResult
        {
            get { return this.m_AllResult; }
        }

        /// <summary>
        /// ビュー用のドキュメントを作成します。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// コンバートを行います。
        /// </summary>
        /// <param name="queuedEntities">追加情報</param>
        protected override void ConvertView(Queue<List<BES6C00>> queuedEntities)
        {
            // Only one batch is taken per call, even if more are queued. An empty queue does
            // nothing.
            if (queuedEntities.Count > 0)
            {
                List<BES6C00> allList = queuedEntities.Dequeue();
                // The count grows by the batch size, for example 0 + 25 = 25.
                this.AddedRecordCount += allList.Count;
                this.AllResult.AddRange(allList);
            }
        }

        /// <summary>
        /// ConstrainExceptionが発生した場合に画面へ情報を返します。
        /// </summary>
        /// <param name="result">エンティティ</param>
        public void Failure(BusinessEntityResult<List<BES6C00>> result)
        {
            // With no subscribers, nothing happens. Otherwise the result goes inside
            // PelrinixReportEventArgs.
            if (this.FailedWithConstraint != null)
            {
                this.FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
            }
        }
    }
}
