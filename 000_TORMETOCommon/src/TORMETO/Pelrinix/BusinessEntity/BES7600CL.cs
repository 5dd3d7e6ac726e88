using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入帳・購買帳（S7600）の計算結果です：品名ごとの帳票の行、伝票ごと・日ごとの帳票の行。
    /// </summary>
    [Serializable]
    public class BES7600CL
    {
        /// <summary>品名ごとの帳票の行</summary>
        public List<BES7600> BEHinmeiCollection { get; set; } = new List<BES7600>();

        /// <summary>伝票ごと・日ごとの帳票の行</summary>
        public List<BES7600Gokei> BEGokeiCollection { get; set; } = new List<BES7600Gokei>();
    }
}
