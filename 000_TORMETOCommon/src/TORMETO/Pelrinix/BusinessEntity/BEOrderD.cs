using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発注伝票（注文書）の明細１行です。
    /// </summary>
    [Serializable]
    public class BEOrderD : BusinessEntityBase
    {
        /// <summary>行</summary>
        public short Gyo { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; } = string.Empty;

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; } = string.Empty;

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; } = string.Empty;

        /// <summary>納期</summary>
        public IntDate Noki { get; set; }

        /// <summary>発注数</summary>
        public decimal Suryo { get; set; }

        /// <summary>数量の小数桁数</summary>
        public short SuryoKeta { get; set; }

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>金額</summary>
        public decimal Kingaku { get; set; }

        /// <summary>消費税額</summary>
        public decimal Zeigaku { get; set; }
    }
}
