/*
 * Gathers report pages for screen and print display and reports constraint failures to the caller.
 * Each ConvertView call takes at most one page list from the queue, adds its row count to
 * AddedRecordCount and appends its rows to AllResult. Failure raises FailedWithConstraint with the
 * failed result. No code here adds rows to ReportResult.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S6300
{
	/// <summary>
	/// 画面、印刷で使用するドキュメントクラス
	/// </summary>
    internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES6300>>
	{
        /// <summary>
        /// 制約違反してしてない時の帳票結果
        /// </summary>
		public List<BES6300> ReportResult
		{
			get
			{
				return this.m_ReportResult;
			}
		}

        /// <summary>
        /// 制約違反してしてない時の帳票結果
        /// </summary>
		public List<BES6300> AllResult
		{
			get
			{
				return this.m_AllResult;
			}
		}

		/// <summary>
		/// 制約違反が発生した時のイベント
		/// </summary>
		public event EventHandler FailedWithConstraint;

		/// <summary>
		/// 帳票結果 種別ごと表示結果
		/// </summary>
		private readonly List<BES6300> m_ReportResult = new List<BES6300>();

		/// <summary>
		/// 帳票結果 種別ごと表示用 同列表示結果
		/// </summary>
		private readonly List<BES6300> m_AllResult = new List<BES6300>();

        /// <summary>
        /// ビューの初期化します。
        /// </summary>
        public override void InitializeView()
        {
            base.InitializeView();
        }

        #region "ConvertView関連"

        protected override void ConvertView(Queue<List<BES6300>> queuedEntities)
        {
            // ページ混在防止の為、ページ単位で処理する。
            if (queuedEntities.Count > 0)
            {
                // Only one queued page is handled per call, so pages are not mixed.
                List<BES6300> list = queuedEntities.Dequeue();

                this.AddedRecordCount += list.Count;    // 処理件数カウント用

                // Rows go into m_AllResult through the read-only property, which returns the same
                // list.
                AllResult.AddRange(list);
            }
        }

        #endregion

        #region "ReceiveResult関連"

        /// <summary>
        /// 制約違反等が発生したことを通知
        /// </summary>
        public void Failure(BusinessEntityResult<List<BES6300>> result)
        {
            // FailureResultを持って、呼び出し側にイベントを通知する
            if ( this.FailedWithConstraint != null)
            {
                // The event is raised only when handlers are attached, and the handlers receive
                // the failed result in PelrinixReportEventArgs.
                this.FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
            }

        }

        #endregion
    }
}
