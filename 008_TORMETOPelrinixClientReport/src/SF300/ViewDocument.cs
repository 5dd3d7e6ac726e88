/*
 * Collects the report's query results for preview and passes failures on to listeners. ConvertView
 * takes one batch from the queue per call, adds its size to AddedRecordCount and appends it to
 * AllResult. Failure raises FailedWithConstraint with the failed result.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.SF300
{
	/// <summary>
	/// 帳票プレビュークラス
	/// </summary>
	internal class ViewDocument :
        PelrinixReportViewDocumentBase<List<BESF300>>
	{
        /// <summary>
        /// AllResult starts empty and grows across ConvertView calls; its setter replaces the whole
        /// list.
        /// </summary>
        private List<BESF300> m_AllResult = new List<BESF300>();
        public List<BESF300> AllResult
        {
            get
            {
                return m_AllResult;
            }
            set
            {
                m_AllResult = value;
            }
        }

        /// <summary>
        /// ReportResult starts as an empty list and is read and written only through its property
        /// here.
        /// </summary>
        private List<BESF300> m_ReportResult = new List<BESF300>();
        public List<BESF300> ReportResult
        {
            get
            {
                return m_ReportResult;
            }
            set
            {
                m_ReportResult = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ViewDocument() 
        {
        }

		#region IReportEntryViewEventHandler メンバ
		/// <summary>
		/// ビューの初期化
		/// </summary>
		public override void InitializeView()
		{
			base.InitializeView();
		}

		/// <summary>
		/// データ変換用
		/// </summary>
		/// <param name="queuedEntities">取得データ</param>
        protected override void ConvertView(Queue<List<BESF300>> queuedEntities)
		{
            // An empty queue is a no-op. When several batches are queued, each call takes only the
            // first, so two queued lists need two calls.
            if (queuedEntities.Count > 0)
            {
                List<BESF300> result = queuedEntities.Dequeue();

                AddedRecordCount += result.Count;

                AllResult.AddRange(result);
            }
		}

        public event EventHandler FailedWithConstraint;

        /// <summary>
        /// IReportEntryViewEventHandlerから呼ばれます
        /// </summary>
        /// <param name="result">ビジネスロジックのメソッドの戻り値DTO</param>
        public void Failure(BusinessEntityResult<List<BESF300>> result)
        {
            // With no subscribers the failure is not reported anywhere.
            if (this.FailedWithConstraint != null)
            {
                // The event is raised with PelrinixReportEventArgs, so handlers receive that type
                // and not SF300ReportEventArgs.
                this.FailedWithConstraint(this, new PelrinixReportEventArgs()
                {
                    //エラーパケットの戻り値DTOだけをセットする
                    Result = result
                });
            }
        }

		#endregion
	}
}
