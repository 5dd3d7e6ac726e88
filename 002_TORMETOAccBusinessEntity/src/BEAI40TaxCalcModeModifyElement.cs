using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 税計算モードを修復した伝票 1 件です。
    /// </summary>
    [Serializable]
    public class BEAI40TaxCalcModeModifyElement
    {
        /// <summary>伝票の状態（Temporary、Registered、それ以外は二重線データ）</summary>
        public string State { get; set; }

        /// <summary>伝票日付</summary>
        public string Date { get; set; }

        /// <summary>伝票番号</summary>
        public string Number { get; set; }
    }
}
