using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上伝票の見出しです。得意先の名称・住所などは得意先マスターの値です。
    /// </summary>
    [Serializable]
    public class BEInputSYKH : BusinessEntityBase
    {
        /// <summary>伝票の内部番号</summary>
        public int DojiId { get; set; }

        /// <summary>伝票No（売上No）</summary>
        public int DenpyoNo { get; set; }

        /// <summary>伝区</summary>
        public Denku Denku { get; set; }

        /// <summary>売上日</summary>
        public IntDate Uriagebi { get; set; } = IntDate.Empty;

        /// <summary>請求日（未設定なら 0）</summary>
        public IntDate Seikyubi { get; set; } = IntDate.Empty;

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; } = string.Empty;

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; } = string.Empty;

        /// <summary>郵便番号</summary>
        public string YubinBango { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string Jyusyo1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string Jyusyo2 { get; set; } = string.Empty;

        /// <summary>電話番号</summary>
        public string TelNo { get; set; } = string.Empty;

        /// <summary>FAX 番号</summary>
        public string FAXNo { get; set; } = string.Empty;

        /// <summary>敬称（得意先あて）</summary>
        public string Keisyo { get; set; } = "様";

        /// <summary>敬称（先方担当者あて）</summary>
        public string Keisyo2 { get; set; } = "様";

        /// <summary>先方担当者名</summary>
        public string SenpoTantosyaMei { get; set; } = string.Empty;

        /// <summary>摘要</summary>
        public string Tekiyo { get; set; } = string.Empty;

        /// <summary>直送先コード（直送でなければ空）</summary>
        public string ChokusosakiCode { get; set; } = string.Empty;

        /// <summary>部門コード</summary>
        public string BumonCode { get; set; } = string.Empty;

        /// <summary>消費税の計算（内税なら合計に税を含みます）</summary>
        public CalcTaxPelrinix SyohizeiTsuchi { get; set; }

        /// <summary>納品書余白（この伝票を印字する納品書の様式、0 は未設定）</summary>
        public short NohinsyoYoshi { get; set; }
    }
}
