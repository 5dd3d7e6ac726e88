using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の計算結果を伝えるイベントのデータです。
    /// </summary>
    public class PelrinixReportEventArgs : EventArgs
    {
        /// <summary>計算の結果</summary>
        public BusinessResult Result { get; set; }
    }
}
