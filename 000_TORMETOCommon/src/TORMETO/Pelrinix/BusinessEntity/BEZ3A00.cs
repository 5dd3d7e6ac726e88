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
        /// <summary>Ararieki</summary>
        public decimal Ararieki { get; set; }

        /// <summary>BaiTanka</summary>
        public decimal BaiTanka { get; set; }

        /// <summary>BaikaKingaku</summary>
        public decimal BaikaKingaku { get; set; }

        /// <summary>ChumonNo</summary>
        public int ChumonNo { get; set; }

        /// <summary>ChumonNo2</summary>
        public string ChumonNo2 { get; set; }

        /// <summary>Color</summary>
        public string Color { get; set; }

        /// <summary>DenpyoNo</summary>
        public int DenpyoNo { get; set; }

        /// <summary>DojiId</summary>
        public int DojiId { get; set; }

        /// <summary>Fusen</summary>
        public string Fusen { get; set; }

        /// <summary>GenTanka</summary>
        public decimal GenTanka { get; set; }

        /// <summary>Genka</summary>
        public decimal Genka { get; set; }

        /// <summary>HachuBiko</summary>
        public string HachuBiko { get; set; }

        /// <summary>HachuBumonCode</summary>
        public string HachuBumonCode { get; set; }

        /// <summary>HachuChokusosakiCode</summary>
        public string HachuChokusosakiCode { get; set; }

        /// <summary>HachuHakosu</summary>
        public decimal HachuHakosu { get; set; }

        /// <summary>HachuHakosuKeta</summary>
        public int HachuHakosuKeta { get; set; }

        /// <summary>HachuIrisu</summary>
        public decimal HachuIrisu { get; set; }

        /// <summary>HachuIrisuKeta</summary>
        public int HachuIrisuKeta { get; set; }

        /// <summary>HachuKingaku</summary>
        public decimal HachuKingaku { get; set; }

        /// <summary>HachuKingakuZeikomi</summary>
        public decimal HachuKingakuZeikomi { get; set; }

        /// <summary>HachuMaisu</summary>
        public int HachuMaisu { get; set; }

        /// <summary>HachuMasterKubun</summary>
        public MasterType HachuMasterKubun { get; set; }

        /// <summary>HachuProCode</summary>
        public string HachuProCode { get; set; }

        /// <summary>HachuSuryo</summary>
        public decimal HachuSuryo { get; set; }

        /// <summary>HachuSuryoKeta</summary>
        public int HachuSuryoKeta { get; set; }

        /// <summary>HachuTani</summary>
        public string HachuTani { get; set; }

        /// <summary>HachuTaniKubun</summary>
        public int HachuTaniKubun { get; set; }

        /// <summary>HachuTaniKubun1Suryo</summary>
        public decimal HachuTaniKubun1Suryo { get; set; }

        /// <summary>HachuTaniKubun1SuryoKeta</summary>
        public int HachuTaniKubun1SuryoKeta { get; set; }

        /// <summary>HachuTaniKubun1Tani</summary>
        public string HachuTaniKubun1Tani { get; set; }

        /// <summary>HachuTanka</summary>
        public decimal HachuTanka { get; set; }

        /// <summary>HachuTankaKeta</summary>
        public int HachuTankaKeta { get; set; }

        /// <summary>HachuTantosyaCode</summary>
        public string HachuTantosyaCode { get; set; }

        /// <summary>HachuTekiyoMei</summary>
        public string HachuTekiyoMei { get; set; }

        /// <summary>Hachubi</summary>
        public IntDate Hachubi { get; set; }

        /// <summary>HachusakiCode</summary>
        public string HachusakiCode { get; set; }

        /// <summary>HachusakiMei</summary>
        public string HachusakiMei { get; set; }

        /// <summary>HachusakiMei1</summary>
        public string HachusakiMei1 { get; set; }

        /// <summary>HachusakiMei2</summary>
        public string HachusakiMei2 { get; set; }

        /// <summary>IsFirstMeisai</summary>
        public bool IsFirstMeisai { get; set; }

        /// <summary>JuchuBiko</summary>
        public string JuchuBiko { get; set; }

        /// <summary>JuchuBumonCode</summary>
        public string JuchuBumonCode { get; set; }

        /// <summary>JuchuChokusosakiCode</summary>
        public string JuchuChokusosakiCode { get; set; }

        /// <summary>JuchuHachuKubun</summary>
        public DojiDetailSyoriType JuchuHachuKubun { get; set; }

        /// <summary>JuchuHakosu</summary>
        public decimal JuchuHakosu { get; set; }

        /// <summary>JuchuHakosuKeta</summary>
        public int JuchuHakosuKeta { get; set; }

        /// <summary>JuchuIrisu</summary>
        public decimal JuchuIrisu { get; set; }

        /// <summary>JuchuIrisuKeta</summary>
        public int JuchuIrisuKeta { get; set; }

        /// <summary>JuchuKingaku</summary>
        public decimal JuchuKingaku { get; set; }

        /// <summary>JuchuKingakuZeikomi</summary>
        public decimal JuchuKingakuZeikomi { get; set; }

        /// <summary>JuchuKu</summary>
        public Ku JuchuKu { get; set; }

        /// <summary>JuchuLotLimit</summary>
        public IntDate JuchuLotLimit { get; set; }

        /// <summary>JuchuLotNo</summary>
        public string JuchuLotNo { get; set; }

        /// <summary>JuchuMaisu</summary>
        public int JuchuMaisu { get; set; }

        /// <summary>JuchuMasterKubun</summary>
        public MasterType JuchuMasterKubun { get; set; }

        /// <summary>JuchuNo</summary>
        public int JuchuNo { get; set; }

        /// <summary>JuchuNo2</summary>
        public string JuchuNo2 { get; set; }

        /// <summary>JuchuProCode</summary>
        public string JuchuProCode { get; set; }

        /// <summary>JuchuSuryo</summary>
        public decimal JuchuSuryo { get; set; }

        /// <summary>JuchuSuryoKeta</summary>
        public int JuchuSuryoKeta { get; set; }

        /// <summary>JuchuTani</summary>
        public string JuchuTani { get; set; }

        /// <summary>JuchuTaniKubun</summary>
        public int JuchuTaniKubun { get; set; }

        /// <summary>JuchuTaniKubun1Suryo</summary>
        public decimal JuchuTaniKubun1Suryo { get; set; }

        /// <summary>JuchuTaniKubun1SuryoKeta</summary>
        public int JuchuTaniKubun1SuryoKeta { get; set; }

        /// <summary>JuchuTaniKubun1Tani</summary>
        public string JuchuTaniKubun1Tani { get; set; }

        /// <summary>JuchuTanka</summary>
        public decimal JuchuTanka { get; set; }

        /// <summary>JuchuTankaKeta</summary>
        public int JuchuTankaKeta { get; set; }

        /// <summary>JuchuTantosyaCode</summary>
        public string JuchuTantosyaCode { get; set; }

        /// <summary>JuchuTekiyoMei</summary>
        public string JuchuTekiyoMei { get; set; }

        /// <summary>Juchubi</summary>
        public IntDate Juchubi { get; set; }

        /// <summary>JunJuchuKingaku</summary>
        public decimal JunJuchuKingaku { get; set; }

        /// <summary>KikakuKataban</summary>
        public string KikakuKataban { get; set; }

        /// <summary>Ku</summary>
        public Ku Ku { get; set; }

        /// <summary>MasterKubun</summary>
        public MasterType MasterKubun { get; set; }

        /// <summary>RiekiRitsu</summary>
        public decimal RiekiRitsu { get; set; }

        /// <summary>ShireKomoku1</summary>
        public decimal ShireKomoku1 { get; set; }

        /// <summary>ShireKomoku2</summary>
        public decimal ShireKomoku2 { get; set; }

        /// <summary>ShireKomoku3</summary>
        public decimal ShireKomoku3 { get; set; }

        /// <summary>Size</summary>
        public string Size { get; set; }

        /// <summary>SokoCode</summary>
        public string SokoCode { get; set; }

        /// <summary>Suryo</summary>
        public decimal Suryo { get; set; }

        /// <summary>SyohinCode</summary>
        public string SyohinCode { get; set; }

        /// <summary>SyohinKomoku1</summary>
        public decimal SyohinKomoku1 { get; set; }

        /// <summary>SyohinKomoku2</summary>
        public decimal SyohinKomoku2 { get; set; }

        /// <summary>SyohinKomoku3</summary>
        public decimal SyohinKomoku3 { get; set; }

        /// <summary>SyohinMei</summary>
        public string SyohinMei { get; set; }

        /// <summary>SyohinMei2</summary>
        public string SyohinMei2 { get; set; }

        /// <summary>SyoriKubun</summary>
        public DojiHeaderSyoriType SyoriKubun { get; set; }

        /// <summary>TokuisakiCode</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>TokuisakiMei</summary>
        public string TokuisakiMei { get; set; }

        /// <summary>TokuisakiMei1</summary>
        public string TokuisakiMei1 { get; set; }

        /// <summary>TokuisakiMei2</summary>
        public string TokuisakiMei2 { get; set; }

        /// <summary>UriageKomoku1</summary>
        public decimal UriageKomoku1 { get; set; }

        /// <summary>UriageKomoku2</summary>
        public decimal UriageKomoku2 { get; set; }

        /// <summary>UriageKomoku3</summary>
        public decimal UriageKomoku3 { get; set; }

        /// <summary>複製を作ります。</summary>
        public new BEZ3A00 Clone()
        {
            return (BEZ3A00)base.Clone();
        }
    }
}
