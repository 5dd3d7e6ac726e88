/*
 * Gathers batches of BEH2400 records for the H2400 view and reports constraint failures through an
 * event. ConvertView takes one queued batch per call, adds its count to AddedRecordCount and
 * appends it to AllResult. Nothing in this class adds to ReportResult. Failure wraps the business
 * result in PelrinixReportEventArgs and passes it to subscribers.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H2400
{
    /// <summary>
	/// 
	/// </summary>
	internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH2400>>
    {
        #region Constructors
        /// <summary>
        /// 
        /// </summary>
        public ViewDocument()
        {
        }
        #endregion

        #region Fields
        /// <summary>
        /// ビューに表示するリスト
        /// </summary>
        private readonly List<BEH2400> m_ReportResult = new List<BEH2400>();
        /// <summary>
        /// 逐次異動用の全データを格納するリスト
        /// </summary>
        private readonly List<BEH2400> m_AllResult = new List<BEH2400>();
        ///<summary>
        /// 締め日による制約(業務前提エラー)発生時に発生するイベント
        ///</summary>
        public event EventHandler FailedWithConstraint;
        #endregion

        #region Properties
        /// <summary>
        /// 印刷するデータ、ビューに表示を行うデータを格納したリストの取得
        /// </summary>
        public List<BEH2400> ReportResult
        {
            // The same list instance is returned every time, so callers can fill or change it.
            get { return this.m_ReportResult; }
        }
        /// <summary>
        /// 全データを格納したリストの取得
        /// </summary>
        public List<BEH2400> AllResult
        {
            get { return this.m_AllResult; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// 
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="queuedEntities"></param>
        protected override void ConvertView(Queue<List<BEH2400>> queuedEntities)
        {
            // At most one batch is taken per call; later batches wait for later calls, and an
            // empty queue leaves everything unchanged.
            if (queuedEntities.Count > 0)
            {
                List<BEH2400> results = queuedEntities.Dequeue();

                // 取得件数
                this.AddedRecordCount += results.Count;

                // 逐次用異動
                this.AllResult.AddRange(results);
            }
        }

        /// <summary>
        /// 失敗したときに呼ばれるメソッド
        /// </summary>
        /// <param name="result">BusinessEntityResult</param>
        public void Failure(BusinessEntityResult<List<BEH2400>> result)
        {
            // With no subscribers, Failure does nothing.
            if (this.FailedWithConstraint != null)
            {
                this.FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
            }
        }
        #endregion
    }
}
