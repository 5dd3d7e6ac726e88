/*
 * Event arguments for the expired-inventory list print, holding a BusinessEntityResult of BESAB00
 * lists in Resault.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;


namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    /// <summary>
    /// 期限切在庫一覧印刷イベント引数
    /// </summary>
    class SAB00ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BESAB00>> Resault { get; set; }
    }
}
