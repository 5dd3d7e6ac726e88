/*
 * Carries a BusinessEntityResult of BEH2300 lists to event handlers; ViewDocument.Failure sends
 * one with FailedWithConstraint.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H2300
{
    internal class H2300ReportEventArgs : EventArgs
    {
        public H2300ReportEventArgs() { }

        /// <summary>
        /// 結果
        /// </summary>
        public BusinessEntityResult<List<BEH2300>> Result { get; set; }
    }
}
