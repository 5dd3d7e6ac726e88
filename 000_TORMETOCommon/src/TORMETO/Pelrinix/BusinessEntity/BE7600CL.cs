using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入帳（S7600）・売上帳（H7600）の計算結果です：品名ごとの帳票の行、伝票ごと・日ごとの帳票の行。
    /// </summary>
    [Serializable]
    public abstract class BE7600CL<TLine, TGokei>
    {
        /// <summary>品名ごとの帳票の行</summary>
        public List<TLine> BEHinmeiCollection { get; set; } = new List<TLine>();

        /// <summary>伝票ごと・日ごとの帳票の行</summary>
        public List<TGokei> BEGokeiCollection { get; set; } = new List<TGokei>();
    }
}
