/*
 * Gathers BEH3200 rows for a report view. Each ConvertView call takes at most one list from the
 * queue, adds its size to AddedRecordCount and appends its rows to AllResult. Failure passes a
 * failed result to FailedWithConstraint subscribers, wrapped in H3200ReportEventArgs.
 */
namespace TORMETO.Pelrinix.Client.Report.H3200
{
	using TORMETO.Pelrinix.Common;
	using TORMETO.Pelrinix.BusinessEntity;
	using TORMETO.BaseFramework;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// 入金一覧出力イベントクラス
	/// </summary>
	internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH3200>>
	{
		/// <summary>
		/// 関連エラー発生イベント
		/// </summary>
		public event EventHandler FailedWithConstraint;

		#region Methods

		/// <summary>
		/// 初期化
		/// </summary>
		public override void InitializeView()
		{
			base.InitializeView();
		}

		/// <summary>
		/// 入金一覧データをレポート書式に変換
		/// </summary>
		/// <param name="queuedEntities">入金一覧データ</param>
		protected override void ConvertView(Queue<List<BEH3200>> queuedEntities)
		{
			// An empty queue leaves everything unchanged; otherwise only one batch is taken per
			// call, so any further queued batches wait for later calls.
			if (queuedEntities.Count > 0)
			{
				List<BEH3200> entity = queuedEntities.Dequeue();
				AddedRecordCount += entity.Count;
				AllResult.AddRange(entity);
			}
		}

		/// <summary>
		/// 関連エラー発生イベント
		/// </summary>
		/// <param name="result">BusinessEntityResult</param>
		public void Failure(BusinessEntityResult<List<BEH3200>> result)
		{
			if (this.FailedWithConstraint != null)
			{
				// Handlers receive the args typed as EventArgs and must cast to
				// H3200ReportEventArgs to read Result; with no subscribers the result is dropped.
				this.FailedWithConstraint(this, new H3200ReportEventArgs() { Result = result });
			}
		}
		#endregion
		#region Properties

		public List<BEH3200> ReportResult
		{
			get { return m_ReportResult; }
		}
		private readonly List<BEH3200> m_ReportResult = new List<BEH3200>();

		public List<BEH3200> AllResult
		{
			get { return m_AllResult; }
		}
		private readonly List<BEH3200> m_AllResult = new List<BEH3200>();

		#endregion
	}
}
