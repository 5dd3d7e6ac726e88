/*
 * Gathers SA800 records for preview or Excel output. Each ConvertView call moves at most one
 * queued batch into AllResult and adds its size to AddedRecordCount. Failure passes an error
 * result on to FailedWithConstraint subscribers. ReportResult is a separate list that this class
 * only exposes.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.SA800
{
	/// <summary>
	///プレビューを表示するフォームの動作を定義します。
	/// </summary>
	internal class ViewDocument : PelrinixReportViewDocumentBase<List<BESA800>>
	{
		#region Public演算子

		/// <summary>
		/// 不良在庫一覧表の帳簿データを初期化します。
		/// </summary>
		public override void InitializeView()
		{
			// Adds nothing to the base initialization.
			base.InitializeView();
		}

		/// <summary>
		/// データを加工してプレビューに反映します
		/// </summary>
		protected override void ConvertView(Queue<List<BESA800>> queuedEntities)
		{
			// An empty queue is a no-op, and any further batches stay queued for later calls.
			if (queuedEntities.Count > 0)
			{
				List<BESA800> records = queuedEntities.Dequeue();
				AddedRecordCount += records.Count;

				AllResult.AddRange(records);
			}
		}

		/// <summary>
		/// データ更新エラー
		/// </summary>
		/// <param name="result">エラー情報</param>
		public void Failure(BusinessEntityResult<List<BESA800>> result)
		{
			// The null check covers the case where nothing is subscribed. Handlers receive the
			// result in the args' Result.
			if (this.FailedWithConstraint != null)
			{
				this.FailedWithConstraint(this, new PelrinixReportEventArgs { Result = result });
			}
		}

		#endregion

		#region Event

		/// <summary>
		/// データベース制約エラー通知
		/// </summary>
		public event EventHandler FailedWithConstraint;

		#endregion
		#region Property

		/// <summary>
		/// プレビュー帳票データまたはExcel出力帳票データを取得または設定します。
		/// </summary>
		public List<BESA800> AllResult
		{
			// Starts as an empty list, so AddRange in ConvertView works before any set. Assigning
			// a new list makes later batches append to that list.
			get { return this.m_AllResult; }
			set { this.m_AllResult = value; }
		}

		/// <summary>
		///メモリーキー一致の場合、メモリーより取得したデータを取得または設定
		/// </summary>
		public List<BESA800> ReportResult
		{
			get { return this.m_ReportResult; }
			set { this.m_ReportResult = value; }
		}
		#endregion

		#region Member

		/// <summary>
		/// プレビュー帳票データまたはExcel出力帳票データ
		/// </summary>
		private List<BESA800> m_AllResult = new List<BESA800>();


		/// <summary>
		/// メモリーキー一致の場合、メモリーより取得したデータ
		/// </summary>
		private List<BESA800> m_ReportResult = new List<BESA800>();

		#endregion
	}
}
