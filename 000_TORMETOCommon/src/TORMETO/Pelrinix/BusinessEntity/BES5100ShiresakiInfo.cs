using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細書の支払先（仕入先）の情報です（コード・名称・住所・締日・消費税の計算）。
    /// </summary>
    [Serializable]
    public class BES5100ShiresakiInfo : BusinessEntityBase
    {
        /// <summary>支払先コード</summary>
        public string ShiresakiCode { get; set; } = string.Empty;

        /// <summary>支払先名１</summary>
        public string ShiresakiMei1 { get; set; } = string.Empty;

        /// <summary>支払先名２</summary>
        public string ShiresakiMei2 { get; set; } = string.Empty;

        /// <summary>郵便番号</summary>
        public string ShiresakiYubinBango { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; } = string.Empty;

        /// <summary>先方担当者名</summary>
        public string SenpoTantosyaMei { get; set; } = string.Empty;

        /// <summary>支払の締日（0 は末日でなく締めなし）</summary>
        public short ShiharaiShimebi { get; set; }

        /// <summary>消費税の計算（伝票ごと・総額）</summary>
        public CalcTaxKan SyohizeiTsuchi { get; set; }
    }
}
