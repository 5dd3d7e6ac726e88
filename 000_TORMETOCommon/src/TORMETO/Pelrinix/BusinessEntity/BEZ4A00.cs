/*
 * Holds one row of the purchase and sales checklist: a single detail of a simultaneously entered
 * slip, plus the header values of that slip and of its sales and purchase slips, as plain settable
 * properties with no checks. Sales and purchase figures sit side by side under matching prefixes.
 * Most decimal quantities and prices have a paired int that, per its comment, holds the decimal
 * places. Unlike the order-receipt row, it also carries billing-party code and names, a
 * classification code, a slip kind and a single direct-delivery code. String properties start null
 * and numbers start at 0. The class adds only a typed Clone to BusinessEntityBase.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入・売上伝票チェックリストの行（同時入力伝票の明細一行と、その伝票・売上伝票・仕入伝票の見出し）です。
    /// </summary>
    [Serializable]
    public class BEZ4A00 : BusinessEntityBase
    {
        /// <summary>同時入力伝票ID</summary>
        public int DojiId { get; set; }

        /// <summary>処理区分</summary>
        public DojiHeaderSyoriType SyoriKubun { get; set; }

        /// <summary>売上仕入区分</summary>
        public DojiDetailSyoriType UriageShireKubun { get; set; }

        /// <summary>伝票の先頭の明細か</summary>
        public bool IsFirstMeisai { get; set; }

        /// <summary>同時入力伝票No</summary>
        public int DenpyoNo { get; set; }

        /// <summary>売上日</summary>
        public IntDate Uriagebi { get; set; }

        /// <summary>仕入日</summary>
        public IntDate Shirebi { get; set; }

        /// <summary>売上枚数</summary>
        public int UriageMaisu { get; set; }

        /// <summary>仕入枚数</summary>
        public int ShireMaisu { get; set; }

        /// <summary>売上伝票No</summary>
        public int UriageNo { get; set; }

        /// <summary>仕入伝票No</summary>
        public int ShireNo { get; set; }

        /// <summary>売上No.２</summary>
        public string UriageNo2 { get; set; }

        /// <summary>仕入No.２</summary>
        public string ShireNo2 { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名（名称１と名称２）</summary>
        public string TokuisakiMei { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>仕入先コード</summary>
        public string ShiresakiCode { get; set; }

        /// <summary>仕入先名（名称１と名称２）</summary>
        public string ShiresakiMei { get; set; }

        /// <summary>仕入先名１</summary>
        public string ShiresakiMei1 { get; set; }

        /// <summary>仕入先名２</summary>
        public string ShiresakiMei2 { get; set; }

        /// <summary>請求先コード</summary>
        public string SeikyusakiCode { get; set; }

        /// <summary>請求先名（名称１と名称２）</summary>
        public string SeikyusakiMei { get; set; }

        /// <summary>請求先名１</summary>
        public string SeikyusakiMei1 { get; set; }

        /// <summary>請求先名２</summary>
        public string SeikyusakiMei2 { get; set; }

        /// <summary>売上金額（税込）合計</summary>
        public decimal UriageKingakuZeikomi { get; set; }

        /// <summary>仕入金額（税込）合計</summary>
        public decimal ShireKingakuZeikomi { get; set; }

        /// <summary>分類コード</summary>
        public string BunruiCode { get; set; }

        /// <summary>伝票区分</summary>
        public string DenpyoKubun { get; set; }

        /// <summary>直送先コード</summary>
        public string ChokusosakiCode { get; set; }

        /// <summary>売上担当者コード</summary>
        public string UriageTantosyaCode { get; set; }

        /// <summary>売上部門コード</summary>
        public string UriageBumonCode { get; set; }

        /// <summary>売上摘要</summary>
        public string UriageTekiyoMei { get; set; }

        /// <summary>売上プロジェクトコード</summary>
        public string UriageProCode { get; set; }

        /// <summary>仕入担当者コード</summary>
        public string ShireTantosyaCode { get; set; }

        /// <summary>仕入部門コード</summary>
        public string ShireBumonCode { get; set; }

        /// <summary>仕入摘要</summary>
        public string ShireTekiyoMei { get; set; }

        /// <summary>仕入プロジェクトコード</summary>
        public string ShireProCode { get; set; }

        /// <summary>付箋</summary>
        public string Fusen { get; set; }

        /// <summary>明細のマスター区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>売上明細のマスター区分</summary>
        public MasterType UriageMasterKubun { get; set; }

        /// <summary>仕入明細のマスター区分</summary>
        public MasterType ShireMasterKubun { get; set; }

        /// <summary>売上明細の取引区分</summary>
        public Ku Ku { get; set; }

        /// <summary>売上明細の取引区分（摘要の繰り返し取消を含む）</summary>
        public Ku UriageKu { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>カラー</summary>
        public string Color { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>売上単位区分</summary>
        public int UriageTaniKubun { get; set; }

        /// <summary>売上ロットNo</summary>
        public string UriageLotNo { get; set; }

        /// <summary>売上ロット有効期限</summary>
        public IntDate UriageLotLimit { get; set; }

        /// <summary>売上入数</summary>
        public decimal UriageIrisu { get; set; }

        /// <summary>売上入数の小数桁</summary>
        public int UriageIrisuKeta { get; set; }

        /// <summary>売上ケース数</summary>
        public decimal UriageHakosu { get; set; }

        /// <summary>売上ケース数の小数桁</summary>
        public int UriageHakosuKeta { get; set; }

        /// <summary>売上数量</summary>
        public decimal UriageSuryo { get; set; }

        /// <summary>売上数量の小数桁</summary>
        public int UriageSuryoKeta { get; set; }

        /// <summary>売上単位</summary>
        public string UriageTani { get; set; }

        /// <summary>売上単位１数量</summary>
        public decimal UriageTaniKubun1Suryo { get; set; }

        /// <summary>売上単位１数量の小数桁</summary>
        public int UriageTaniKubun1SuryoKeta { get; set; }

        /// <summary>売上単位１単位</summary>
        public string UriageTaniKubun1Tani { get; set; }

        /// <summary>売上単価</summary>
        public decimal UriageTanka { get; set; }

        /// <summary>売上単価の小数桁</summary>
        public int UriageTankaKeta { get; set; }

        /// <summary>売上金額</summary>
        public decimal UriageKingaku { get; set; }

        /// <summary>純売上金額</summary>
        public decimal JunUriageKingaku { get; set; }

        /// <summary>原単価</summary>
        public decimal GenTanka { get; set; }

        /// <summary>原価</summary>
        public decimal Genka { get; set; }

        /// <summary>粗利益</summary>
        public decimal Ararieki { get; set; }

        /// <summary>利益率（％）</summary>
        public decimal RiekiRitsu { get; set; }

        /// <summary>売単価</summary>
        public decimal BaiTanka { get; set; }

        /// <summary>売上（税込）金額</summary>
        public decimal BaikaKingaku { get; set; }

        /// <summary>仕入単位区分</summary>
        public int ShireTaniKubun { get; set; }

        /// <summary>仕入ロットNo</summary>
        public string ShireLotNo { get; set; }

        /// <summary>仕入ロット有効期限</summary>
        public IntDate ShireLotLimit { get; set; }

        /// <summary>仕入入数</summary>
        public decimal ShireIrisu { get; set; }

        /// <summary>仕入入数の小数桁</summary>
        public int ShireIrisuKeta { get; set; }

        /// <summary>仕入ケース数</summary>
        public decimal ShireHakosu { get; set; }

        /// <summary>仕入ケース数の小数桁</summary>
        public int ShireHakosuKeta { get; set; }

        /// <summary>仕入数量</summary>
        public decimal ShireSuryo { get; set; }

        /// <summary>仕入数量の小数桁</summary>
        public int ShireSuryoKeta { get; set; }

        /// <summary>仕入単位</summary>
        public string ShireTani { get; set; }

        /// <summary>仕入単位１数量</summary>
        public decimal ShireTaniKubun1Suryo { get; set; }

        /// <summary>仕入単位１数量の小数桁</summary>
        public int ShireTaniKubun1SuryoKeta { get; set; }

        /// <summary>仕入単位１単位</summary>
        public string ShireTaniKubun1Tani { get; set; }

        /// <summary>仕入単価</summary>
        public decimal ShireTanka { get; set; }

        /// <summary>仕入単価の小数桁</summary>
        public int ShireTankaKeta { get; set; }

        /// <summary>仕入金額</summary>
        public decimal ShireKingaku { get; set; }

        /// <summary>商品項目１</summary>
        public decimal SyohinKomoku1 { get; set; }

        /// <summary>商品項目２</summary>
        public decimal SyohinKomoku2 { get; set; }

        /// <summary>商品項目３</summary>
        public decimal SyohinKomoku3 { get; set; }

        /// <summary>売上項目１</summary>
        public decimal UriageKomoku1 { get; set; }

        /// <summary>売上項目２</summary>
        public decimal UriageKomoku2 { get; set; }

        /// <summary>売上項目３</summary>
        public decimal UriageKomoku3 { get; set; }

        /// <summary>仕入項目１</summary>
        public decimal ShireKomoku1 { get; set; }

        /// <summary>仕入項目２</summary>
        public decimal ShireKomoku2 { get; set; }

        /// <summary>仕入項目３</summary>
        public decimal ShireKomoku3 { get; set; }

        /// <summary>売上備考</summary>
        public string UriageBiko { get; set; }

        /// <summary>仕入備考</summary>
        public string ShireBiko { get; set; }

        /// <summary>複製を作ります。</summary>
        public new BEZ4A00 Clone()
        {
            // Because Clone is declared with new rather than override, which method runs depends
            // on the static type of the reference. Through a BEZ4A00 variable this method runs and
            // returns a BEZ4A00 directly. Through a BusinessEntityBase variable the base method
            // runs instead and this code is skipped. The cast succeeds only when base.Clone
            // returns an actual BEZ4A00 instance; any other object raises InvalidCastException
            // here. No fields are copied in this method, so the copy is exactly as shallow or deep
            // as the base makes it, including the strings and IntDate values.
            return (BEZ4A00)base.Clone();
        }
    }
}
