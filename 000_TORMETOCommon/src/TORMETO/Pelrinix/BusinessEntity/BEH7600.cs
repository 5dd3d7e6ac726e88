using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上帳（H7600）の品名ごとの１行です（得意先と売上日・請求日、純売上と粗利益を持ちます）。
    /// </summary>
    [Serializable]
    public class BEH7600 : BE7600Line
    {
        /// <summary>売上日</summary>
        public IntDate Uriagebi { get; set; }

        /// <summary>請求日（掛の請求の締め）</summary>
        public IntDate Seikyubi { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>純売上（売上額から返品・値引を引いた額：明細では金額）</summary>
        public decimal JunUriage { get; set; }

        /// <summary>粗利益（純売上から原価を引いた額）</summary>
        public decimal Ararieki { get; set; }
    }
}
