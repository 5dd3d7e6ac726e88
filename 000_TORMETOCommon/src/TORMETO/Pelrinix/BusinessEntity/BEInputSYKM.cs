using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上伝票の明細の一行です。
    /// </summary>
    [Serializable]
    public class BEInputSYKM : BusinessEntityBase
    {
        /// <summary>行</summary>
        public short Gyo { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; } = string.Empty;

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; } = string.Empty;

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>単位</summary>
        public string Tani { get; set; } = string.Empty;

        /// <summary>単価</summary>
        public decimal Tanka { get; set; }

        /// <summary>金額</summary>
        public decimal Kingaku { get; set; }

        /// <summary>消費税額</summary>
        public decimal Zeigaku { get; set; }

        /// <summary>備考</summary>
        public string Biko { get; set; } = string.Empty;
    }
}
