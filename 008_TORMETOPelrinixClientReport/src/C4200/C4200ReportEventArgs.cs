using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.C4200
{
	#region 帳票イベントクラス
    /// <summary>
	/// C4200帳票　イベントクラス
    /// </summary>
	class C4200ReportEventArgs : EventArgs
    {
        /// <summary>
        /// 処理結果を格納する
        /// </summary>
        public BusinessEntityResult<List<BEC4200>> Result { get; set; }
    }
	#endregion 帳票イベントクラス
}
