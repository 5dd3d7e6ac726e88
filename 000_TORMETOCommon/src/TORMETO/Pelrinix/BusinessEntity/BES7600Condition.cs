using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入帳・購買帳（S7600）の印刷条件です。プログラムキー S760001 は仕入帳、それ以外は購買帳です。
    /// </summary>
    [Serializable]
    public class BES7600Condition : BE7600Condition
    {
        /// <summary>仕入先コードを出力するなら true</summary>
        public bool IsShiresakiCode { get; set; }
    }
}
