/*
 * Carries one product record from the product master: its code, names, spec, colour and size
 * texts, master type, quantity per case, decimal places, and lot, system and stock flags. The
 * stock flag is a reversed on/off type, where On means stock is not managed. Clone hides the base
 * method so that it returns this type.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品マスター（SMS）の商品です。
    /// </summary>
    [Serializable]
    public class BESMS : BusinessEntityBase
    {
        /// <summary>商品コード</summary>
        public string sms_scd { get; set; }

        /// <summary>商品名</summary>
        public string sms_mei { get; set; }

        /// <summary>商品名２</summary>
        public string sms_hinmei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string sms_kikaku { get; set; }

        /// <summary>カラー</summary>
        public string sms_color { get; set; }

        /// <summary>サイズ</summary>
        public string sms_size { get; set; }

        /// <summary>マスター区分</summary>
        public MasterType sms_mkbn { get; set; }

        /// <summary>入数</summary>
        public decimal sms_iri { get; set; }

        /// <summary>入数の小数桁</summary>
        public int sms_iketa { get; set; }

        /// <summary>数量の小数桁</summary>
        public int sms_sketa { get; set; }

        /// <summary>ロット管理（On で管理する）</summary>
        public RevOnOffType sms_lkbn { get; set; }

        /// <summary>使うシステム（売上専用など）</summary>
        public SystemType sms_syskbn { get; set; }

        /// <summary>在庫管理（On で「在庫管理しない」）</summary>
        public RevOnOffType sms_zkbn { get; set; }

        /// <summary>複製します。</summary>
        public new BESMS Clone()
        {
            // Gives a typed copy through the base clone; the cast throws if the base returns any
            // other type.
            return (BESMS)base.Clone();
        }
    }
}
