/*
 * Gathers SA400 entities for the view. Each ConvertView call moves one queued batch into Result
 * and adds its size to AddedRecordCount. ReportResult is a second list exposed beside it.
 * FailedWithConstraint lets listeners receive a failed result through Failure.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA400
{
	class ViewDocument : PelrinixReportViewDocumentBase<List<BESA400>>
	{
		#region プロパティ

		public List<BESA400> Result
		{
			get { return this.m_Result; }
			// The setter replaces the list, so ConvertView appends to whichever list was assigned
			// last.
			set { this.m_Result = value; }
		}

		public List<BESA400> ReportResult
		{
			get { return this.m_ReportResult; }
			set { this.m_ReportResult = value; }
		}

		#endregion

		public override void InitializeView()
		{
			base.InitializeView();
		}

		protected override void ConvertView( Queue<List<BESA400>> queuedEntities )
		{
			// Takes at most one batch per call. An empty queue leaves the count and Result
			// unchanged.
			if ( queuedEntities.Count > 0 )
			{
				List<BESA400> entityList = queuedEntities.Dequeue();
				AddedRecordCount += entityList.Count;

				this.Result.AddRange(entityList);
			}
		}

		private List<BESA400> m_Result = new List<BESA400>();
		private List<BESA400> m_ResultKikaku = new List<BESA400>();
		private List<BESA400> m_ReportResult = new List<BESA400>();

		public event  EventHandler FailedWithConstraint;

		/// <summary>
		/// Raises FailedWithConstraint with the result wrapped in PelrinixReportEventArgs. Nothing
		/// happens when no handler is attached.
		/// </summary>
		private void Failure( BusinessEntityResult<List<BESA400>> result )
		{
			if ( FailedWithConstraint != null )
				FailedWithConstraint(this, new PelrinixReportEventArgs() { Result = result });
		}
	}
}
