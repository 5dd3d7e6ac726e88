/*
 * Event arguments carrying a business-entity result that holds a list of BESA400 entities.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.SA400
{
	class SA400ReportEventArgs : System.EventArgs
	{
		public SA400ReportEventArgs()
		{

		}

		public BusinessEntityResult<List<BESA400>> Result
		{
			get;
			set;
		}
	}
}
