/*
 * Keeps a report's rows in two lists. AllResult collects every received row, and ReportResult
 * holds the subset for display, which the controller refills from AllResult. ConvertView moves one
 * queued batch per call into AllResult and adds its size to AddedRecordCount. Failure raises
 * FailedWithConstraint with the result, but only when a handler is attached.
 */
namespace TORMETO.Pelrinix.Client.Report.S3B00
{ 
    using System;
    using System.Collections.Generic;
    using TORMETO.BaseFramework;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;

    /// <summary>
    /// 表示ドキュメント
    /// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES3B00>>
    {

        #region 公開プロパティ
        /// <summary>
        /// readonly keeps the list instance fixed; callers get this same list and change only its
        /// contents.
        /// </summary>
        readonly List<BES3B00> m_ReportResult = new List<BES3B00>();

        public List<BES3B00> ReportResult
        {
            get
            {
                return (m_ReportResult);
            }
        }

        readonly List<BES3B00> m_AllResult = new List<BES3B00>();

        public List<BES3B00> AllResult
        {
            get
            {
                return (m_AllResult);
            }
        }
        #endregion

        #region 公開メソッド
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// 取得したレポートのエンティティを、表示領域に渡す
        /// </summary>
        protected override void ConvertView(Queue<List<BES3B00>> queuedEntities)
        {
            // An empty queue is a no-op; when several batches are queued, only the first is taken
            // per call.
            if (queuedEntities.Count > 0)
            {
                List<BES3B00> entities = queuedEntities.Dequeue();
                AddedRecordCount += entities.Count;
                this.AllResult.AddRange(entities);
            }
        }

        #endregion

        #region イベント処理

        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// 不成功時の処理
        /// </summary>
        /// <param name="result"></param>
        public void Failure(BusinessEntityResult<List<BES3B00>> result)
        {
            // With no subscribers the failure is silently ignored.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this,
                    new PelrinixReportEventArgs()
                {
                    Result = result
                });
            }
        }
        #endregion

    }
}
