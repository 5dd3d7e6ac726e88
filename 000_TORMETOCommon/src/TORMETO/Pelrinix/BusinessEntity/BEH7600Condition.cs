using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上帳（H7600）の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH7600Condition : BE7600Condition
    {
        /// <summary>得意先コードを出力するなら true</summary>
        public bool IsTokuisakiCode { get; set; }

        /// <summary>粗利益を出力するなら true</summary>
        public bool IsArari { get; set; }
    }
}
