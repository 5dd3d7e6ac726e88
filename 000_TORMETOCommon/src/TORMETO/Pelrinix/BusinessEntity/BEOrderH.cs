using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 発注伝票（注文書）の見出しです。発注先の名前・住所などは仕入先（PelrinixShiresaki）のものです。
    /// </summary>
    [Serializable]
    public class BEOrderH : BusinessEntityBase
    {
        /// <summary>発注ID</summary>
        public int HachuId { get; set; }

        /// <summary>発注日</summary>
        public IntDate Hachubi { get; set; }

        /// <summary>注文No（発注No）</summary>
        public int ChumonNo { get; set; }

        /// <summary>納期（明細の最初の納期）</summary>
        public IntDate Noki { get; set; }

        /// <summary>発注先（仕入先）コード</summary>
        public string HachusakiCode { get; set; } = string.Empty;

        /// <summary>発注先名１</summary>
        public string HachusakiMei1 { get; set; } = string.Empty;

        /// <summary>発注先名２</summary>
        public string HachusakiMei2 { get; set; } = string.Empty;

        /// <summary>郵便番号</summary>
        public string YubinBango { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; } = string.Empty;

        /// <summary>電話番号</summary>
        public string TelNo { get; set; } = string.Empty;

        /// <summary>FAX番号</summary>
        public string FAXNo { get; set; } = string.Empty;

        /// <summary>先方担当者名</summary>
        public string SenpoTantosyaMei { get; set; } = string.Empty;

        /// <summary>発注先の敬称</summary>
        public string Keisyo { get; set; } = string.Empty;

        /// <summary>先方担当者の敬称</summary>
        public string Keisyo2 { get; set; } = string.Empty;

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; } = string.Empty;
    }
}
