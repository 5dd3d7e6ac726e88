/*
 * Gathers SA200 search results for display. ConvertView takes at most one queued batch per call,
 * adds its size to AddedRecordCount and appends it to the list exposed by AllResult. ReportResult
 * holds a separate list for report output, and SA200ReportEventArgs carries a search result.
 */
using System;
using System.Collections.Generic;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SA200 {
	/// <summary>
	/// 帳票表示クラスを表します。
	/// </summary>
	class ViewDocument : PelrinixReportViewDocumentBase<List<BESA200>>{

		#region プロパティ

		/// <summary>
		/// 分類制御を入れずに検索した全件分を返します。
		/// </summary>
		public List<BESA200> AllResult {
			get {
				// The getter returns the same list instance that ConvertView appends to, so
				// assigning a new list redirects later appends to it.
				return this.m_Result;
			}
			set {
				this.m_Result = value;
			}
		}

		/// <summary>
		/// 帳票出力用の検索結果を返します。
		/// </summary>
		public List<BESA200> ReportResult {
			get {
				return this.m_ReportResult;
			}
			set {
				this.m_ReportResult = value;
			}
		}

		#endregion

		#region 変数

		/// <summary>
		/// 全件検索ファンクションが返すリスト
		/// </summary>
		private List<BESA200> m_Result = new List<BESA200>();
		/// <summary>
		/// 全件検索ファンクション(企画以下用)
		/// </summary>
		private List<BESA200> m_ResultKikaku = new List<BESA200>();
		/// <summary>
		/// Backing list for ReportResult, kept apart from m_Result so the report's records can
		/// differ from the full search result.
		/// </summary>
		private List<BESA200> m_ReportResult = new List<BESA200>();

		#endregion

		#region 公開メソッド

		/// <summary>
		/// 表示元データを初期化がされている場合に発生します。
		/// </summary>
		/// <remarks>見返し用の列を移送する場合はこのイベントで記述するのが最も簡便です。</remarks>
		public override void InitializeView() {
			base.InitializeView();
		}

		#endregion

		#region 内部処理

		/// <summary>
		/// Only one batch is dequeued per call; any remaining batches wait for later calls.
		/// </summary>
		protected override void ConvertView(Queue<List<BESA200>> queuedEntities) {
			if (queuedEntities.Count > 0) {
				List<BESA200> entitys = queuedEntities.Dequeue();
				// The count grows by each batch's size; batches of 100 and 50 give 150.
				this.AddedRecordCount += entitys.Count;

				this.AllResult.AddRange(entitys);
			}
		}

		/// <summary>
		/// 検索結果が失敗した場合に発生します。
		/// </summary>
		/// <param name="result">業務処理結果型</param>
		private void Failure(BusinessEntityResult<List<BESA200>> result) {
			// The event is raised only when it has subscribers, and the failing result travels in
			// the event arguments.
			if (this.FailedWithConstraint != null) {
				this.FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
			}
		}

		#endregion

		#region イベント

		/// <summary>
		/// 帳票印刷を適用できない条件の場合に発生します。
		/// </summary>
		public event EventHandler FailedWithConstraint;

		#endregion
	}

	class SA200ReportEventArgs : EventArgs {
		#region プロパティ

		/// <summary>
		/// The search result the event arguments carry to handlers.
		/// </summary>
		public BusinessEntityResult<List<BESA200>> Result { get; set; }

		#endregion
	}
}
