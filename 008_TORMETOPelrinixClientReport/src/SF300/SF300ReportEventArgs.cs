/*
 * Event data carrying a business-logic result whose payload is a list of BESF300 entities.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.SF300
{
    class SF300ReportEventArgs : System.EventArgs
    {
        public BusinessEntityResult<List<BESF300>> Result { get; set; }
    }
}
