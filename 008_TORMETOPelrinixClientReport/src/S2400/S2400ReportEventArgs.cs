/*
 * Carries a failed S2400 business entity result to subscribers of the view's failure event.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// S2400出荷一覧表利用時イベント引数
    /// </summary>
    internal class S2400ReportEventArgs : EventArgs
    {
        public BusinessEntityResult<List<BES2400>> Result { get; set; }
    }
}
