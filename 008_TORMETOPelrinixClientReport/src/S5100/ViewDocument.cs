using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S5100
{
	/// <summary>
	/// Collects S5100 payment-statement rows for the report view into S5100Result. Failures are
	/// reported by raising FailedWithConstraint with an S5100ReportEventArgs that carries the
	/// failed result, so handlers must cast the EventArgs to read it.
	/// </summary>
	internal class ViewDocument : PelrinixReportViewDocumentBase<List<BES5100>>
	{
		#region イベント

		/// <summary>
		/// 失敗イベント
		/// </summary>
		public event EventHandler FailedWithConstraint;

		#endregion

		#region プロパティ

		/// <summary>
		/// 配賦方法指定画面の計算結果
		/// </summary>
		public List<BES5100> S5100Result
		{
			get { return this.m_S5100Result; }
			set { this.m_S5100Result = value; }	
		}

		#endregion 

		#region フィールド

		private List<BES5100> m_S5100Result = new List<BES5100>();

		#endregion 

		#region InitializeView

		public override void InitializeView()
		{
			base.InitializeView();
		}

		#endregion

		#region ConvertView

		protected override void ConvertView(Queue<List<BES5100>> queuedEntities)
		{
			// Takes at most one batch per call, and any further queued batches stay for later
			// calls. AddedRecordCount grows by each batch's row count, so batches of 3 and 5 give
			// 8.
			if (queuedEntities.Count > 0)
			{
				List<BES5100> datas = queuedEntities.Dequeue();

				this.AddedRecordCount += datas.Count;

				this.S5100Result.AddRange(datas);
			}
		}

		#endregion

	    #region Failure

        /// <summary>
		///  失敗処理を行います。
		/// </summary>
		/// <param name="result">BusinessEntityResult</param>
		public void Failure(BusinessEntityResult<List<BES5100>> result)
		{
			//失敗イベント
			if (FailedWithConstraint != null)
			{
				// Raised with this document as the sender; with no subscribers, the failure is
				// dropped.
				FailedWithConstraint(this, new S5100ReportEventArgs { Result = result });
			}
		}

		#endregion 
	}
}
