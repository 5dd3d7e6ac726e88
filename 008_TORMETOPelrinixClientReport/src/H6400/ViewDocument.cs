/*
 * Keeps H6400 results for the report view in two lists: AllResult collects fetched entities and
 * ReportResult holds the print copies. ConvertView takes at most one batch from the queue per
 * call, appends it to AllResult and adds its size to AddedRecordCount. Failure raises
 * FailedWithConstraint with the result in the event arguments.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H6400
{
	internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH6400>>
	{

		/// <summary>バリデーション検査に失敗したときにスローされます。</summary>
		public event EventHandler FailedWithConstraint;

		/// <summary>
		/// Readonly fields: the list references never change, so callers clear and refill them in
		/// place.
		/// </summary>
		private readonly List<BEH6400> m_ReportResult = new List<BEH6400>();

		/// <summary>
		/// 印刷データを返します。 
		/// </summary>
		public List<BEH6400> ReportResult { get { return m_ReportResult; } }

		private readonly List<BEH6400> m_AllResult = new List<BEH6400>();

		/// <summary>
		/// すべての抽出データを返します。
		/// </summary>
		public List<BEH6400> AllResult { get { return m_AllResult; } }

		public ViewDocument()
		{
		}

		public override void InitializeView()
		{
			base.InitializeView();
		}

		/// <summary>
		/// キューの情報をビューに反映します。 
		/// </summary>
		protected override void ConvertView(Queue<List<BEH6400>> queuedEntities)
		{
			// An empty queue leaves the list and the count unchanged.
			if (queuedEntities.Count > 0)
			{
				var entities = queuedEntities.Dequeue();
				// 一覧にデータを追加
				AddedRecordCount += entities.Count;
				AllResult.AddRange(entities);
			}
		}

		/// <summary>
		/// 失敗したとき イベントを発生させます。
		/// </summary>
		public void Failure(BusinessEntityResult<List<BEH6400>> result)
		{
			// エラーメッセージを伝達する目的で発生させます。
			if (FailedWithConstraint != null)
			{
				FailedWithConstraint(this, new PelrinixReportEventArgs
				{
					Result = result
				});
			}
		}
	}
}
