using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    /// <summary>支払先の取得結果を渡すイベント引数です。</summary>
    internal class ReportEventArgs : EventArgs
    {
        /// <summary>
        /// 取得結果
        /// </summary>
        public BusinessEntityResult<List<BES5100>> Result { get; set; }

        /// <summary>
        /// ReportEventArgsのインスタンスを初期化します。
        /// </summary>
        public ReportEventArgs()
        {
        } 
    }
}
