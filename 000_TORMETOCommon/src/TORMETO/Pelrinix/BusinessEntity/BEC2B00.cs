using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// バーコードラベル発行（C2B00）の一行：商品マスターの商品と、そのラベルの枚数です。
    /// </summary>
    [Serializable]
    public class BEC2B00 : BusinessEntityBase
    {
        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; } = string.Empty;

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; } = string.Empty;

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; } = string.Empty;

        /// <summary>商品コード２</summary>
        public string SyohinCode2 { get; set; } = string.Empty;

        /// <summary>商品コード３</summary>
        public string SyohinCode3 { get; set; } = string.Empty;

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; } = string.Empty;

        /// <summary>色</summary>
        public string Color { get; set; } = string.Empty;

        /// <summary>サイズ</summary>
        public string Size { get; set; } = string.Empty;

        /// <summary>単位</summary>
        public string Tani { get; set; } = string.Empty;

        /// <summary>入数</summary>
        public decimal Irisu { get; set; }

        /// <summary>入数の小数桁</summary>
        public int IrisuKeta { get; set; }

        /// <summary>商品区分１～５（ブックの分類区分の添字 1～5）</summary>
        public string[] SyohinKubun { get; set; } = new string[6];

        /// <summary>ラベルの枚数</summary>
        public int OutputCount { get; set; }
    }
}
