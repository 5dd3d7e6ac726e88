/*
 * Holds one row of the order-receipt and purchase-order checklist: a single detail of a
 * simultaneously entered slip, plus header values of that slip and of its order-receipt and
 * purchase-order slips, all as plain settable properties with no checks. Order-receipt and
 * purchase-order figures sit side by side under matching prefixes. Most decimal quantities and
 * prices have a paired int whose own comment says it holds the decimal places. String properties
 * have no initializer, so they stay null until set, while numbers start at 0. Ku and JuchuKu are
 * kept apart, JuchuKu being the variant that, per its comment, also covers the repeated-summary
 * cancel. The class adds only a typed Clone to BusinessEntityBase.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受注・発注伝票チェックリストの行（同時入力の受注・発注伝票の明細一行と、その伝票・受注伝票・発注伝票の見出し）です。
    /// </summary>
    [Serializable]
    public class BEZ3A00 : BusinessEntityBase
    {
        /// <summary>粗利益</summary>
        public decimal Ararieki { get; set; }

        /// <summary>売単価</summary>
        public decimal BaiTanka { get; set; }

        /// <summary>受注（税込）金額</summary>
        public decimal BaikaKingaku { get; set; }

        /// <summary>注文No（発注伝票No）</summary>
        public int ChumonNo { get; set; }

        /// <summary>注文No.２</summary>
        public string ChumonNo2 { get; set; }

        /// <summary>カラー</summary>
        public string Color { get; set; }

        /// <summary>同時入力伝票No</summary>
        public int DenpyoNo { get; set; }

        /// <summary>同時入力伝票ID</summary>
        public int DojiId { get; set; }

        /// <summary>付箋</summary>
        public string Fusen { get; set; }

        /// <summary>原単価</summary>
        public decimal GenTanka { get; set; }

        /// <summary>原価</summary>
        public decimal Genka { get; set; }

        /// <summary>発注備考</summary>
        public string HachuBiko { get; set; }

        /// <summary>発注部門コード</summary>
        public string HachuBumonCode { get; set; }

        /// <summary>発注の直送先コード</summary>
        public string HachuChokusosakiCode { get; set; }

        /// <summary>発注ケース数</summary>
        public decimal HachuHakosu { get; set; }

        /// <summary>発注ケース数の小数桁</summary>
        public int HachuHakosuKeta { get; set; }

        /// <summary>発注入数</summary>
        public decimal HachuIrisu { get; set; }

        /// <summary>発注入数の小数桁</summary>
        public int HachuIrisuKeta { get; set; }

        /// <summary>発注金額</summary>
        public decimal HachuKingaku { get; set; }

        /// <summary>発注金額（税込）合計</summary>
        public decimal HachuKingakuZeikomi { get; set; }

        /// <summary>発注枚数</summary>
        public int HachuMaisu { get; set; }

        /// <summary>発注明細のマスター区分</summary>
        public MasterType HachuMasterKubun { get; set; }

        /// <summary>発注プロジェクトコード</summary>
        public string HachuProCode { get; set; }

        /// <summary>発注数量</summary>
        public decimal HachuSuryo { get; set; }

        /// <summary>発注数量の小数桁</summary>
        public int HachuSuryoKeta { get; set; }

        /// <summary>発注単位</summary>
        public string HachuTani { get; set; }

        /// <summary>発注単位区分</summary>
        public int HachuTaniKubun { get; set; }

        /// <summary>発注単位１数量</summary>
        public decimal HachuTaniKubun1Suryo { get; set; }

        /// <summary>発注単位１数量の小数桁</summary>
        public int HachuTaniKubun1SuryoKeta { get; set; }

        /// <summary>発注単位１単位</summary>
        public string HachuTaniKubun1Tani { get; set; }

        /// <summary>発注単価</summary>
        public decimal HachuTanka { get; set; }

        /// <summary>発注単価の小数桁</summary>
        public int HachuTankaKeta { get; set; }

        /// <summary>発注担当者コード</summary>
        public string HachuTantosyaCode { get; set; }

        /// <summary>発注摘要</summary>
        public string HachuTekiyoMei { get; set; }

        /// <summary>発注日</summary>
        public IntDate Hachubi { get; set; }

        /// <summary>発注先コード</summary>
        public string HachusakiCode { get; set; }

        /// <summary>発注先名（名称１と名称２）</summary>
        public string HachusakiMei { get; set; }

        /// <summary>発注先名１</summary>
        public string HachusakiMei1 { get; set; }

        /// <summary>発注先名２</summary>
        public string HachusakiMei2 { get; set; }

        /// <summary>伝票の先頭の明細か</summary>
        public bool IsFirstMeisai { get; set; }

        /// <summary>受注備考</summary>
        public string JuchuBiko { get; set; }

        /// <summary>受注部門コード</summary>
        public string JuchuBumonCode { get; set; }

        /// <summary>受注の直送先コード</summary>
        public string JuchuChokusosakiCode { get; set; }

        /// <summary>受注発注区分</summary>
        public DojiDetailSyoriType JuchuHachuKubun { get; set; }

        /// <summary>受注ケース数</summary>
        public decimal JuchuHakosu { get; set; }

        /// <summary>受注ケース数の小数桁</summary>
        public int JuchuHakosuKeta { get; set; }

        /// <summary>受注入数</summary>
        public decimal JuchuIrisu { get; set; }

        /// <summary>受注入数の小数桁</summary>
        public int JuchuIrisuKeta { get; set; }

        /// <summary>受注金額</summary>
        public decimal JuchuKingaku { get; set; }

        /// <summary>受注金額（税込）合計</summary>
        public decimal JuchuKingakuZeikomi { get; set; }

        /// <summary>受注明細の取引区分（摘要の繰り返し取消を含む）</summary>
        public Ku JuchuKu { get; set; }

        /// <summary>受注ロット有効期限</summary>
        public IntDate JuchuLotLimit { get; set; }

        /// <summary>受注ロットNo</summary>
        public string JuchuLotNo { get; set; }

        /// <summary>受注枚数</summary>
        public int JuchuMaisu { get; set; }

        /// <summary>受注明細のマスター区分</summary>
        public MasterType JuchuMasterKubun { get; set; }

        /// <summary>受注伝票No</summary>
        public int JuchuNo { get; set; }

        /// <summary>受注No.２</summary>
        public string JuchuNo2 { get; set; }

        /// <summary>受注プロジェクトコード</summary>
        public string JuchuProCode { get; set; }

        /// <summary>受注数量</summary>
        public decimal JuchuSuryo { get; set; }

        /// <summary>受注数量の小数桁</summary>
        public int JuchuSuryoKeta { get; set; }

        /// <summary>受注単位</summary>
        public string JuchuTani { get; set; }

        /// <summary>受注単位区分</summary>
        public int JuchuTaniKubun { get; set; }

        /// <summary>受注単位１数量</summary>
        public decimal JuchuTaniKubun1Suryo { get; set; }

        /// <summary>受注単位１数量の小数桁</summary>
        public int JuchuTaniKubun1SuryoKeta { get; set; }

        /// <summary>受注単位１単位</summary>
        public string JuchuTaniKubun1Tani { get; set; }

        /// <summary>受注単価</summary>
        public decimal JuchuTanka { get; set; }

        /// <summary>受注単価の小数桁</summary>
        public int JuchuTankaKeta { get; set; }

        /// <summary>受注担当者コード</summary>
        public string JuchuTantosyaCode { get; set; }

        /// <summary>受注摘要</summary>
        public string JuchuTekiyoMei { get; set; }

        /// <summary>受注日</summary>
        public IntDate Juchubi { get; set; }

        /// <summary>純受注金額</summary>
        public decimal JunJuchuKingaku { get; set; }

        /// <summary>規格・型番</summary>
        public string KikakuKataban { get; set; }

        /// <summary>受注明細の取引区分</summary>
        public Ku Ku { get; set; }

        /// <summary>明細のマスター区分</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>利益率（％）</summary>
        public decimal RiekiRitsu { get; set; }

        /// <summary>仕入項目１</summary>
        public decimal ShireKomoku1 { get; set; }

        /// <summary>仕入項目２</summary>
        public decimal ShireKomoku2 { get; set; }

        /// <summary>仕入項目３</summary>
        public decimal ShireKomoku3 { get; set; }

        /// <summary>サイズ</summary>
        public string Size { get; set; }

        /// <summary>倉庫コード</summary>
        public string SokoCode { get; set; }

        /// <summary>数量</summary>
        public decimal Suryo { get; set; }

        /// <summary>商品コード</summary>
        public string SyohinCode { get; set; }

        /// <summary>商品項目１</summary>
        public decimal SyohinKomoku1 { get; set; }

        /// <summary>商品項目２</summary>
        public decimal SyohinKomoku2 { get; set; }

        /// <summary>商品項目３</summary>
        public decimal SyohinKomoku3 { get; set; }

        /// <summary>商品名</summary>
        public string SyohinMei { get; set; }

        /// <summary>商品名２</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>処理区分</summary>
        public DojiHeaderSyoriType SyoriKubun { get; set; }

        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>得意先名（名称１と名称２）</summary>
        public string TokuisakiMei { get; set; }

        /// <summary>得意先名１</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>得意先名２</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>売上項目１</summary>
        public decimal UriageKomoku1 { get; set; }

        /// <summary>売上項目２</summary>
        public decimal UriageKomoku2 { get; set; }

        /// <summary>売上項目３</summary>
        public decimal UriageKomoku3 { get; set; }

        /// <summary>複製を作ります。</summary>
        public new BEZ3A00 Clone()
        {
            // The new modifier hides the base Clone rather than overriding it. Only calls made
            // through a BEZ3A00-typed variable reach this method and get a BEZ3A00 back without a
            // cast at the call site. A call through a BusinessEntityBase variable runs the base
            // method and returns the base's declared type. The explicit cast throws
            // InvalidCastException whenever base.Clone hands back an object that is not a BEZ3A00.
            // This method adds no copying of its own, so how deep the copy goes is whatever the
            // base does.
            return (BEZ3A00)base.Clone();
        }
    }
}
