using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S5100
{
    /// <summary>
    /// S5100（支払明細）イベント引数の定義です。
    /// </summary>
    internal class S5100ReportEventArgs : EventArgs
    {
        /// <summary>
        /// 結果
        /// </summary>
        public BusinessEntityResult<List<BES5100>> Result { get; set; }
    }
}
