using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受注・発注伝票チェックリストの印刷条件です。日付・番号の範囲は 0（空）なら制限しません。出力項目は初めはすべて出力します。
    /// </summary>
    [Serializable]
    public class BEZ3A00Condition : BEPelrinixConditionBase
    {
        /// <summary>ChumonNoFrom</summary>
        public int ChumonNoFrom { get; set; }

        /// <summary>ChumonNoTo</summary>
        public int ChumonNoTo { get; set; }

        /// <summary>DenpyoNoFrom</summary>
        public int DenpyoNoFrom { get; set; }

        /// <summary>DenpyoNoTo</summary>
        public int DenpyoNoTo { get; set; }

        /// <summary>HachubiFrom</summary>
        public IntDate HachubiFrom { get; set; }

        /// <summary>HachubiTo</summary>
        public IntDate HachubiTo { get; set; }

        /// <summary>IsArarieki</summary>
        public bool IsArarieki { get; set; } = true;

        /// <summary>IsBaiTanka</summary>
        public bool IsBaiTanka { get; set; } = true;

        /// <summary>IsBaikaKingaku</summary>
        public bool IsBaikaKingaku { get; set; } = true;

        /// <summary>IsChumonNo</summary>
        public bool IsChumonNo { get; set; } = true;

        /// <summary>IsChumonNo2</summary>
        public bool IsChumonNo2 { get; set; } = true;

        /// <summary>IsColor</summary>
        public bool IsColor { get; set; } = true;

        /// <summary>IsDenpyoNo</summary>
        public bool IsDenpyoNo { get; set; } = true;

        /// <summary>IsFusen</summary>
        public bool IsFusen { get; set; } = true;

        /// <summary>IsGenTanka</summary>
        public bool IsGenTanka { get; set; } = true;

        /// <summary>IsGenka</summary>
        public bool IsGenka { get; set; } = true;

        /// <summary>IsHachuBiko</summary>
        public bool IsHachuBiko { get; set; } = true;

        /// <summary>IsHachuBumonCode</summary>
        public bool IsHachuBumonCode { get; set; } = true;

        /// <summary>IsHachuChokusosakiCode</summary>
        public bool IsHachuChokusosakiCode { get; set; } = true;

        /// <summary>IsHachuHakosu</summary>
        public bool IsHachuHakosu { get; set; } = true;

        /// <summary>IsHachuIrisu</summary>
        public bool IsHachuIrisu { get; set; } = true;

        /// <summary>IsHachuKingaku</summary>
        public bool IsHachuKingaku { get; set; } = true;

        /// <summary>IsHachuKingakuZeikomi</summary>
        public bool IsHachuKingakuZeikomi { get; set; } = true;

        /// <summary>IsHachuMaisu</summary>
        public bool IsHachuMaisu { get; set; } = true;

        /// <summary>IsHachuProCode</summary>
        public bool IsHachuProCode { get; set; } = true;

        /// <summary>IsHachuSuryo</summary>
        public bool IsHachuSuryo { get; set; } = true;

        /// <summary>IsHachuTani</summary>
        public bool IsHachuTani { get; set; } = true;

        /// <summary>IsHachuTaniKubun</summary>
        public bool IsHachuTaniKubun { get; set; } = true;

        /// <summary>IsHachuTaniKubun1SuryoTani</summary>
        public bool IsHachuTaniKubun1SuryoTani { get; set; } = true;

        /// <summary>IsHachuTanka</summary>
        public bool IsHachuTanka { get; set; } = true;

        /// <summary>IsHachuTantosyaCode</summary>
        public bool IsHachuTantosyaCode { get; set; } = true;

        /// <summary>IsHachuTekiyoMei</summary>
        public bool IsHachuTekiyoMei { get; set; } = true;

        /// <summary>IsHachubi</summary>
        public bool IsHachubi { get; set; } = true;

        /// <summary>IsHachusakiCode</summary>
        public bool IsHachusakiCode { get; set; } = true;

        /// <summary>IsHachusakiMei</summary>
        public bool IsHachusakiMei { get; set; } = true;

        /// <summary>IsJuchuBiko</summary>
        public bool IsJuchuBiko { get; set; } = true;

        /// <summary>IsJuchuBumonCode</summary>
        public bool IsJuchuBumonCode { get; set; } = true;

        /// <summary>IsJuchuChokusosakiCode</summary>
        public bool IsJuchuChokusosakiCode { get; set; } = true;

        /// <summary>IsJuchuHachuKubun</summary>
        public bool IsJuchuHachuKubun { get; set; } = true;

        /// <summary>IsJuchuHakosu</summary>
        public bool IsJuchuHakosu { get; set; } = true;

        /// <summary>IsJuchuIrisu</summary>
        public bool IsJuchuIrisu { get; set; } = true;

        /// <summary>IsJuchuKingaku</summary>
        public bool IsJuchuKingaku { get; set; } = true;

        /// <summary>IsJuchuKingakuZeikomi</summary>
        public bool IsJuchuKingakuZeikomi { get; set; } = true;

        /// <summary>IsJuchuLotNo</summary>
        public bool IsJuchuLotNo { get; set; } = true;

        /// <summary>IsJuchuLotYukoKigen</summary>
        public bool IsJuchuLotYukoKigen { get; set; } = true;

        /// <summary>IsJuchuMaisu</summary>
        public bool IsJuchuMaisu { get; set; } = true;

        /// <summary>IsJuchuNo</summary>
        public bool IsJuchuNo { get; set; } = true;

        /// <summary>IsJuchuNo2</summary>
        public bool IsJuchuNo2 { get; set; } = true;

        /// <summary>IsJuchuProCode</summary>
        public bool IsJuchuProCode { get; set; } = true;

        /// <summary>IsJuchuSuryo</summary>
        public bool IsJuchuSuryo { get; set; } = true;

        /// <summary>IsJuchuTani</summary>
        public bool IsJuchuTani { get; set; } = true;

        /// <summary>IsJuchuTaniKubun</summary>
        public bool IsJuchuTaniKubun { get; set; } = true;

        /// <summary>IsJuchuTaniKubun1SuryoTani</summary>
        public bool IsJuchuTaniKubun1SuryoTani { get; set; } = true;

        /// <summary>IsJuchuTanka</summary>
        public bool IsJuchuTanka { get; set; } = true;

        /// <summary>IsJuchuTantosyaCode</summary>
        public bool IsJuchuTantosyaCode { get; set; } = true;

        /// <summary>IsJuchuTekiyoMei</summary>
        public bool IsJuchuTekiyoMei { get; set; } = true;

        /// <summary>IsJuchubi</summary>
        public bool IsJuchubi { get; set; } = true;

        /// <summary>IsKikakuKataban</summary>
        public bool IsKikakuKataban { get; set; } = true;

        /// <summary>IsOutputDetail</summary>
        public bool IsOutputDetail { get; set; } = true;

        /// <summary>IsRiekiritsu</summary>
        public bool IsRiekiritsu { get; set; } = true;

        /// <summary>IsShireKomoku1</summary>
        public bool IsShireKomoku1 { get; set; } = true;

        /// <summary>IsShireKomoku2</summary>
        public bool IsShireKomoku2 { get; set; } = true;

        /// <summary>IsShireKomoku3</summary>
        public bool IsShireKomoku3 { get; set; } = true;

        /// <summary>IsSize</summary>
        public bool IsSize { get; set; } = true;

        /// <summary>IsSokoCode</summary>
        public bool IsSokoCode { get; set; } = true;

        /// <summary>IsSyohinCode</summary>
        public bool IsSyohinCode { get; set; } = true;

        /// <summary>IsSyohinKomoku1</summary>
        public bool IsSyohinKomoku1 { get; set; } = true;

        /// <summary>IsSyohinKomoku2</summary>
        public bool IsSyohinKomoku2 { get; set; } = true;

        /// <summary>IsSyohinKomoku3</summary>
        public bool IsSyohinKomoku3 { get; set; } = true;

        /// <summary>IsSyohinMei</summary>
        public bool IsSyohinMei { get; set; } = true;

        /// <summary>IsSyohinMei2</summary>
        public bool IsSyohinMei2 { get; set; } = true;

        /// <summary>IsSyoriMei</summary>
        public bool IsSyoriMei { get; set; } = true;

        /// <summary>IsTokuisakiCode</summary>
        public bool IsTokuisakiCode { get; set; } = true;

        /// <summary>IsTokuisakiMei</summary>
        public bool IsTokuisakiMei { get; set; } = true;

        /// <summary>IsUriageKomoku1</summary>
        public bool IsUriageKomoku1 { get; set; } = true;

        /// <summary>IsUriageKomoku2</summary>
        public bool IsUriageKomoku2 { get; set; } = true;

        /// <summary>IsUriageKomoku3</summary>
        public bool IsUriageKomoku3 { get; set; } = true;

        /// <summary>IsZ3100</summary>
        public bool IsZ3100 { get; set; } = true;

        /// <summary>IsZ3200</summary>
        public bool IsZ3200 { get; set; } = true;

        /// <summary>JuchuNoFrom</summary>
        public int JuchuNoFrom { get; set; }

        /// <summary>JuchuNoTo</summary>
        public int JuchuNoTo { get; set; }

        /// <summary>JuchubiFrom</summary>
        public IntDate JuchubiFrom { get; set; }

        /// <summary>JuchubiTo</summary>
        public IntDate JuchubiTo { get; set; }

        /// <summary>SyohinMei2DisplayDigits</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 20;
    }
}
