/*
 * Holds this report's rows in two lists: AllResult, and ReportResult, which is filled from
 * outside. ConvertView takes at most one queued batch per call, adds its count to AddedRecordCount
 * and appends its rows to AllResult. Failure raises FailedWithConstraint with the failed result
 * when a handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6500
{
	/// <summary>
	/// 入金消込表のビュードキュメントです。
	/// </summary>
	class ViewDocument : PelrinixReportViewDocumentBase<List<BEH6500>>
	{
		#region Event
		/// <summary>
		/// 失敗した際のイベント
		/// </summary>
		public event EventHandler FailedWithConstraint;
		#endregion

		#region Fields
		/// <summary>
		/// 帳票表示用の入金消込表リスト
		/// </summary>
		private readonly List<BEH6500> m_ReportResult = new List<BEH6500>();
		/// <summary>
		/// 全ての入金消込表リスト
		/// </summary>
		private readonly List<BEH6500> m_AllResult = new List<BEH6500>();
		#endregion

		#region Property
		/// <summary>
		/// 帳票表示用の入金消込表を取得する
		/// </summary>
		public List<BEH6500> ReportResult
		{
			get { return m_ReportResult; }
		}

		/// <summary>
		/// 全ての入金消込表を取得する
		/// </summary>
		public List<BEH6500> AllResult
		{
			get { return m_AllResult; }
		}
		#endregion

		#region Public Method
		/// <summary>
		/// 帳票の初期化処理を行います。
		/// </summary>
		public override void InitializeView()
		{
			base.InitializeView();
		}

		/// <summary>
		/// ビュー情報を変換します。
		/// </summary>
		/// <param name="queuedEntities">キューに貯められたビューの内容</param>
		protected override void ConvertView(Queue<List<BEH6500>> queuedEntities)
		{
			// An empty queue does nothing. If several batches are waiting, only the oldest one is
			// handled in this call.
			if (queuedEntities.Count > 0)
			{
				var current = queuedEntities.Dequeue();
				AddedRecordCount += current.Count;
				// ReportResult is not touched here, so batches received this way appear only in
				// AllResult.
				AllResult.AddRange(current);
			}
		}

		/// <summary>
		/// 失敗時の処理を行います。
		/// </summary>
		/// <param name="result">結果情報</param>
		public
			void Failure(BusinessEntityResult<List<BEH6500>> result)
		{
			// With no subscribers, the failure is dropped without any notice.
			if (FailedWithConstraint != null)
			{
				FailedWithConstraint(this, new PelrinixReportEventArgs()
				{
					Result = result
				});
			}
		}
		#endregion
	}
}
