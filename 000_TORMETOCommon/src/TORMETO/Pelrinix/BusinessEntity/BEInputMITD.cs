using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積入力の見積書１件の明細（商品の行）です。
    /// </summary>
    [Serializable]
    public class BEInputMITD : BusinessEntityBase
    {
        /// <summary>行番号</summary>
        public short Gyo { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; } = string.Empty;

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; } = string.Empty;

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; } = string.Empty;

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁数</summary>
        public short SuryoKeta { get; set; }

        /// <summary>金額</summary>
        public decimal Kingaku { get; set; }

        /// <summary>消費税額</summary>
        public decimal Zeigaku { get; set; }
    }
}
