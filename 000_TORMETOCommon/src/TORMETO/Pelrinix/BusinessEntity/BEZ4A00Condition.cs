using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入・売上伝票チェックリスト（同時入力伝票の一覧）の印刷条件です。
    /// 日付・番号の範囲は 0（空）なら制限しません。出力項目は初めはすべて出力します。
    /// </summary>
    [Serializable]
    public class BEZ4A00Condition : BEPelrinixConditionBase
    {
        /// <summary>売上日（開始）</summary>
        public IntDate UriagebiFrom { get; set; }

        /// <summary>売上日（終了）</summary>
        public IntDate UriagebiTo { get; set; }

        /// <summary>仕入日（開始）</summary>
        public IntDate ShirebiFrom { get; set; }

        /// <summary>仕入日（終了）</summary>
        public IntDate ShirebiTo { get; set; }

        /// <summary>同時入力伝票No（開始）</summary>
        public int DenpyoNoFrom { get; set; }

        /// <summary>同時入力伝票No（終了）</summary>
        public int DenpyoNoTo { get; set; }

        /// <summary>売上伝票No（開始）</summary>
        public int UriageNoFrom { get; set; }

        /// <summary>売上伝票No（終了）</summary>
        public int UriageNoTo { get; set; }

        /// <summary>仕入伝票No（開始）</summary>
        public int ShireNoFrom { get; set; }

        /// <summary>仕入伝票No（終了）</summary>
        public int ShireNoTo { get; set; }

        /// <summary>出力対象：仕入・売上（Z4100 で入力した伝票）</summary>
        public bool IsZ4100 { get; set; } = true;

        /// <summary>出力対象：売上・仕入（Z4200 で入力した伝票）</summary>
        public bool IsZ4200 { get; set; } = true;

        /// <summary>明細を出力するか（しなければ伝票ごとに先頭の明細だけ）</summary>
        public bool IsOutputDetail { get; set; } = true;

        /// <summary>商品名２の表示桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 20;

        /// <summary>出力項目：Ararieki</summary>
        public bool IsArarieki { get; set; } = true;

        /// <summary>出力項目：BaiTanka</summary>
        public bool IsBaiTanka { get; set; } = true;

        /// <summary>出力項目：BaikaKingaku</summary>
        public bool IsBaikaKingaku { get; set; } = true;

        /// <summary>出力項目：BunruiCode</summary>
        public bool IsBunruiCode { get; set; } = true;

        /// <summary>出力項目：ChokusosakiCode</summary>
        public bool IsChokusosakiCode { get; set; } = true;

        /// <summary>出力項目：Color</summary>
        public bool IsColor { get; set; } = true;

        /// <summary>出力項目：DenpyoKubun</summary>
        public bool IsDenpyoKubun { get; set; } = true;

        /// <summary>出力項目：DenpyoNo</summary>
        public bool IsDenpyoNo { get; set; } = true;

        /// <summary>出力項目：Fusen</summary>
        public bool IsFusen { get; set; } = true;

        /// <summary>出力項目：GenTanka</summary>
        public bool IsGenTanka { get; set; } = true;

        /// <summary>出力項目：Genka</summary>
        public bool IsGenka { get; set; } = true;

        /// <summary>出力項目：KikakuKataban</summary>
        public bool IsKikakuKataban { get; set; } = true;

        /// <summary>出力項目：Riekiritsu</summary>
        public bool IsRiekiritsu { get; set; } = true;

        /// <summary>出力項目：SeikyusakiCode</summary>
        public bool IsSeikyusakiCode { get; set; } = true;

        /// <summary>出力項目：SeikyusakiMei</summary>
        public bool IsSeikyusakiMei { get; set; } = true;

        /// <summary>出力項目：ShireBiko</summary>
        public bool IsShireBiko { get; set; } = true;

        /// <summary>出力項目：ShireBumonCode</summary>
        public bool IsShireBumonCode { get; set; } = true;

        /// <summary>出力項目：ShireHakosu</summary>
        public bool IsShireHakosu { get; set; } = true;

        /// <summary>出力項目：ShireIrisu</summary>
        public bool IsShireIrisu { get; set; } = true;

        /// <summary>出力項目：ShireKingaku</summary>
        public bool IsShireKingaku { get; set; } = true;

        /// <summary>出力項目：ShireKingakuZeikomi</summary>
        public bool IsShireKingakuZeikomi { get; set; } = true;

        /// <summary>出力項目：ShireKomoku1</summary>
        public bool IsShireKomoku1 { get; set; } = true;

        /// <summary>出力項目：ShireKomoku2</summary>
        public bool IsShireKomoku2 { get; set; } = true;

        /// <summary>出力項目：ShireKomoku3</summary>
        public bool IsShireKomoku3 { get; set; } = true;

        /// <summary>出力項目：ShireLotNo</summary>
        public bool IsShireLotNo { get; set; } = true;

        /// <summary>出力項目：ShireLotYukoKigen</summary>
        public bool IsShireLotYukoKigen { get; set; } = true;

        /// <summary>出力項目：ShireMaisu</summary>
        public bool IsShireMaisu { get; set; } = true;

        /// <summary>出力項目：ShireNo</summary>
        public bool IsShireNo { get; set; } = true;

        /// <summary>出力項目：ShireNo2</summary>
        public bool IsShireNo2 { get; set; } = true;

        /// <summary>出力項目：ShireProCode</summary>
        public bool IsShireProCode { get; set; } = true;

        /// <summary>出力項目：ShireSuryo</summary>
        public bool IsShireSuryo { get; set; } = true;

        /// <summary>出力項目：ShireTani</summary>
        public bool IsShireTani { get; set; } = true;

        /// <summary>出力項目：ShireTaniKubun</summary>
        public bool IsShireTaniKubun { get; set; } = true;

        /// <summary>出力項目：ShireTaniKubun1SuryoTani</summary>
        public bool IsShireTaniKubun1SuryoTani { get; set; } = true;

        /// <summary>出力項目：ShireTanka</summary>
        public bool IsShireTanka { get; set; } = true;

        /// <summary>出力項目：ShireTantosyaCode</summary>
        public bool IsShireTantosyaCode { get; set; } = true;

        /// <summary>出力項目：ShireTekiyoMei</summary>
        public bool IsShireTekiyoMei { get; set; } = true;

        /// <summary>出力項目：Shirebi</summary>
        public bool IsShirebi { get; set; } = true;

        /// <summary>出力項目：ShiresakiCode</summary>
        public bool IsShiresakiCode { get; set; } = true;

        /// <summary>出力項目：ShiresakiMei</summary>
        public bool IsShiresakiMei { get; set; } = true;

        /// <summary>出力項目：Size</summary>
        public bool IsSize { get; set; } = true;

        /// <summary>出力項目：SokoCode</summary>
        public bool IsSokoCode { get; set; } = true;

        /// <summary>出力項目：SyohinCode</summary>
        public bool IsSyohinCode { get; set; } = true;

        /// <summary>出力項目：SyohinKomoku1</summary>
        public bool IsSyohinKomoku1 { get; set; } = true;

        /// <summary>出力項目：SyohinKomoku2</summary>
        public bool IsSyohinKomoku2 { get; set; } = true;

        /// <summary>出力項目：SyohinKomoku3</summary>
        public bool IsSyohinKomoku3 { get; set; } = true;

        /// <summary>出力項目：SyohinMei</summary>
        public bool IsSyohinMei { get; set; } = true;

        /// <summary>出力項目：SyohinMei2</summary>
        public bool IsSyohinMei2 { get; set; } = true;

        /// <summary>出力項目：SyoriMei</summary>
        public bool IsSyoriMei { get; set; } = true;

        /// <summary>出力項目：TokuisakiCode</summary>
        public bool IsTokuisakiCode { get; set; } = true;

        /// <summary>出力項目：TokuisakiMei</summary>
        public bool IsTokuisakiMei { get; set; } = true;

        /// <summary>出力項目：UriageBiko</summary>
        public bool IsUriageBiko { get; set; } = true;

        /// <summary>出力項目：UriageBumonCode</summary>
        public bool IsUriageBumonCode { get; set; } = true;

        /// <summary>出力項目：UriageHakosu</summary>
        public bool IsUriageHakosu { get; set; } = true;

        /// <summary>出力項目：UriageIrisu</summary>
        public bool IsUriageIrisu { get; set; } = true;

        /// <summary>出力項目：UriageKingaku</summary>
        public bool IsUriageKingaku { get; set; } = true;

        /// <summary>出力項目：UriageKingakuZeikomi</summary>
        public bool IsUriageKingakuZeikomi { get; set; } = true;

        /// <summary>出力項目：UriageKomoku1</summary>
        public bool IsUriageKomoku1 { get; set; } = true;

        /// <summary>出力項目：UriageKomoku2</summary>
        public bool IsUriageKomoku2 { get; set; } = true;

        /// <summary>出力項目：UriageKomoku3</summary>
        public bool IsUriageKomoku3 { get; set; } = true;

        /// <summary>出力項目：UriageLotNo</summary>
        public bool IsUriageLotNo { get; set; } = true;

        /// <summary>出力項目：UriageLotYukoKigen</summary>
        public bool IsUriageLotYukoKigen { get; set; } = true;

        /// <summary>出力項目：UriageMaisu</summary>
        public bool IsUriageMaisu { get; set; } = true;

        /// <summary>出力項目：UriageNo</summary>
        public bool IsUriageNo { get; set; } = true;

        /// <summary>出力項目：UriageNo2</summary>
        public bool IsUriageNo2 { get; set; } = true;

        /// <summary>出力項目：UriageProCode</summary>
        public bool IsUriageProCode { get; set; } = true;

        /// <summary>出力項目：UriageShireKubun</summary>
        public bool IsUriageShireKubun { get; set; } = true;

        /// <summary>出力項目：UriageSuryo</summary>
        public bool IsUriageSuryo { get; set; } = true;

        /// <summary>出力項目：UriageTani</summary>
        public bool IsUriageTani { get; set; } = true;

        /// <summary>出力項目：UriageTaniKubun</summary>
        public bool IsUriageTaniKubun { get; set; } = true;

        /// <summary>出力項目：UriageTaniKubun1SuryoTani</summary>
        public bool IsUriageTaniKubun1SuryoTani { get; set; } = true;

        /// <summary>出力項目：UriageTanka</summary>
        public bool IsUriageTanka { get; set; } = true;

        /// <summary>出力項目：UriageTantosyaCode</summary>
        public bool IsUriageTantosyaCode { get; set; } = true;

        /// <summary>出力項目：UriageTekiyoMei</summary>
        public bool IsUriageTekiyoMei { get; set; } = true;

        /// <summary>出力項目：Uriagebi</summary>
        public bool IsUriagebi { get; set; } = true;
    }
}
