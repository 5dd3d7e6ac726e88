using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上伝票（見出し・明細・合計）と、その直送先・先方担当者です。納品書発行が一伝票ずつ印字します。
    /// </summary>
    [Serializable]
    public class BEInputSYK : BusinessEntityBase
    {
        /// <summary>伝票の見出し</summary>
        public BEInputSYKH InputSYKH { get; set; } = new BEInputSYKH();

        /// <summary>伝票の明細（行の順）</summary>
        public List<BEInputSYKM> InputSYKM { get; set; } = new List<BEInputSYKM>();

        /// <summary>伝票の合計</summary>
        public BEInputSYKT InputSYKT { get; set; } = new BEInputSYKT();

        /// <summary>直送先（直送先マスターの値、直送でなければ空）</summary>
        public BEChokusosakiCMS ChokusosakiCMS { get; set; } = new BEChokusosakiCMS();

        /// <summary>直送先の先方担当者（直送でなければ空）</summary>
        public BEChokusosakiFMS ChokusosakiFMS { get; set; } = new BEChokusosakiFMS();
    }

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

    /// <summary>
    /// 売上伝票の合計です。
    /// </summary>
    [Serializable]
    public class BEInputSYKT : BusinessEntityBase
    {
        /// <summary>売上の合計（明細の金額の合計。内税なら税を含みます）</summary>
        public decimal UriageGokei { get; set; }

        /// <summary>外税の合計</summary>
        public decimal SotoZeiGokei { get; set; }

        /// <summary>内税の合計</summary>
        public decimal UchiZeiGokei { get; set; }

        /// <summary>外税の端数の補正</summary>
        public decimal Hosei { get; set; }

        /// <summary>内税の端数の補正</summary>
        public decimal UchiZeiHosei { get; set; }
    }

    /// <summary>
    /// 直送先マスター（CMS）の、納品書のあて先に使う値です。
    /// </summary>
    [Serializable]
    public class BEChokusosakiCMS : BusinessEntityBase
    {
        /// <summary>直送先名１</summary>
        public string cms_mei1 { get; set; } = string.Empty;

        /// <summary>直送先名２</summary>
        public string cms_mei2 { get; set; } = string.Empty;

        /// <summary>住所１</summary>
        public string cms_ad1 { get; set; } = string.Empty;

        /// <summary>住所２</summary>
        public string cms_ad2 { get; set; } = string.Empty;

        /// <summary>郵便番号</summary>
        public string cms_mail { get; set; } = string.Empty;

        /// <summary>電話番号</summary>
        public string cms_tel { get; set; } = string.Empty;

        /// <summary>FAX 番号</summary>
        public string cms_fax { get; set; } = string.Empty;

        /// <summary>敬称</summary>
        public string cms_keisyo { get; set; } = "様";
    }

    /// <summary>
    /// 直送先の先方担当者（FMS）です。
    /// </summary>
    [Serializable]
    public class BEChokusosakiFMS : BusinessEntityBase
    {
        /// <summary>先方担当者名</summary>
        public string fms_mei { get; set; } = string.Empty;

        /// <summary>敬称</summary>
        public string fms_keisyo { get; set; } = "様";
    }

    /// <summary>
    /// 伝票の一覧の一行（伝票の見出しだけ）です。
    /// </summary>
    [Serializable]
    public class BEInputSearchResult : BusinessEntityBase
    {
        /// <summary>伝票No</summary>
        public int DenpyoNo { get; set; }

        /// <summary>伝票日付</summary>
        public IntDate DenpyoHizuke { get; set; } = IntDate.Empty;

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; } = string.Empty;

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; } = string.Empty;
    }

    /// <summary>
    /// 伝票の消費税の計算のしかたです。
    /// </summary>
    public enum CalcTaxPelrinix : short
    {
        /// <summary>外税（合計に税を足します）</summary>
        Out = 0,
        /// <summary>内税（合計に税を含みます）</summary>
        Int = 1,
        /// <summary>非課税</summary>
        Free = 2,
    }
}
