using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 製品別資材の在庫照会の条件です（倉庫、製品、製作数）。
    /// </summary>
    [Serializable]
    public class BES3A00Condition : BEPelrinixConditionBase
    {
        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>倉庫名</summary>
        public string SokoMei { get; set; }

        /// <summary>製品コード</summary>
        public string SeihinCode { get; set; }

        /// <summary>製作数</summary>
        public decimal Seisakusu { get; set; }
    }
}
