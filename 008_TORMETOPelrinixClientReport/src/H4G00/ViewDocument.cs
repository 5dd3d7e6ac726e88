/*
 * Holds result lists for the H4G00 view. Failure wraps a failed result in PelrinixReportEventArgs
 * and raises FailedWithConstraint, and does nothing when no handler is subscribed.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
	internal class ViewDocument : PelrinixReportViewDocumentBase<List<BEH4G00>>
	{
		public event EventHandler FailedWithConstraint;

		public List<BEH4G00> Result { get; set; }

		public List<BEH4G00> ResultAddBefore { get; set; }

		public override void InitializeView()
		{
			base.InitializeView();
		}

		public void Failure(BusinessEntityResult<List<BEH4G00>> result)
		{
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
