using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// 出荷一覧表の印刷データ：出力設計書の項目に結ぶ表示用文字列（集計項目ごと・項目の種類ごとの呼び名）です。
    /// 値は ReportController.AddEntityList が行の値から入れます。
    /// </summary>
    internal partial class S2400OutputEntity
    {
        /// <summary>
        /// 空の印刷行を作ります（値は呼び出し側が行から写します）。
        /// </summary>
        public S2400OutputEntity()
        {
        }

        /// <summary>出力項目 BumonIjyokensu の表示用文字列</summary>
        public string BumonIjyokensuText { get; set; }

        /// <summary>出力項目 BumonKensu の表示用文字列</summary>
        public string BumonKensuText { get; set; }

        /// <summary>出力項目 BumonMei1 の表示用文字列</summary>
        public string BumonMei1Text { get; set; }

        /// <summary>出力項目 BumonMei2 の表示用文字列</summary>
        public string BumonMei2Text { get; set; }

        /// <summary>出力項目 Color の表示用文字列</summary>
        public string ColorText { get; set; }

        /// <summary>出力項目 DetailKeisyo の表示用文字列</summary>
        public string DetailKeisyoText { get; set; }

        /// <summary>出力項目 Keisyo の表示用文字列</summary>
        public string KeisyoText { get; set; }

        /// <summary>出力項目 Key1BumonCode の表示用文字列</summary>
        public string Key1BumonCodeText { get; set; }

        /// <summary>出力項目 Key1BumonMei1 の表示用文字列</summary>
        public string Key1BumonMei1Text { get; set; }

        /// <summary>出力項目 Key1BumonMei2 の表示用文字列</summary>
        public string Key1BumonMei2Text { get; set; }

        /// <summary>出力項目 Key1Code の表示用文字列</summary>
        public string Key1CodeText { get; set; }

        /// <summary>出力項目 Key1Color の表示用文字列</summary>
        public string Key1ColorText { get; set; }

        /// <summary>出力項目 Key1Ijyokensu の表示用文字列</summary>
        public string Key1IjyokensuText { get; set; }

        /// <summary>出力項目 Key1Jusyo1 の表示用文字列</summary>
        public string Key1Jusyo1Text { get; set; }

        /// <summary>出力項目 Key1Jusyo2 の表示用文字列</summary>
        public string Key1Jusyo2Text { get; set; }

        /// <summary>出力項目 Key1KikakuKataban の表示用文字列</summary>
        public string Key1KikakuKatabanText { get; set; }

        /// <summary>出力項目 Key1Kikaku の表示用文字列</summary>
        public string Key1KikakuText { get; set; }

        /// <summary>出力項目 Key1LotNo の表示用文字列</summary>
        public string Key1LotNoText { get; set; }

        /// <summary>出力項目 Key1LotYukoKigen の表示用文字列</summary>
        public string Key1LotYukoKigenText { get; set; }

        /// <summary>出力項目 Key1Mei1 の表示用文字列</summary>
        public string Key1Mei1Text { get; set; }

        /// <summary>出力項目 Key1Mei2 の表示用文字列</summary>
        public string Key1Mei2Text { get; set; }

        /// <summary>出力項目 Key1ProjectCode の表示用文字列</summary>
        public string Key1ProjectCodeText { get; set; }

        /// <summary>出力項目 Key1ProjectMei1 の表示用文字列</summary>
        public string Key1ProjectMei1Text { get; set; }

        /// <summary>出力項目 Key1Size の表示用文字列</summary>
        public string Key1SizeText { get; set; }

        /// <summary>出力項目 Key1SokoCode の表示用文字列</summary>
        public string Key1SokoCodeText { get; set; }

        /// <summary>出力項目 Key1SokoMei1 の表示用文字列</summary>
        public string Key1SokoMei1Text { get; set; }

        /// <summary>出力項目 Key1Soko の表示用文字列</summary>
        public string Key1SokoText { get; set; }

        /// <summary>出力項目 Key1SyohinKubun1 の表示用文字列</summary>
        public string Key1SyohinKubun1Text { get; set; }

        /// <summary>出力項目 Key1SyohinKubun2 の表示用文字列</summary>
        public string Key1SyohinKubun2Text { get; set; }

        /// <summary>出力項目 Key1SyohinKubunCode の表示用文字列</summary>
        public string Key1SyohinKubunCodeText { get; set; }

        /// <summary>出力項目 Key1SyohinKubunMei1 の表示用文字列</summary>
        public string Key1SyohinKubunMei1Text { get; set; }

        /// <summary>出力項目 Key1SyohinKubunMei2 の表示用文字列</summary>
        public string Key1SyohinKubunMei2Text { get; set; }

        /// <summary>出力項目 Key1SyohinMei2 の表示用文字列</summary>
        public string Key1SyohinMei2Text { get; set; }

        /// <summary>出力項目 Key1SyukasakiCode の表示用文字列</summary>
        public string Key1SyukasakiCodeText { get; set; }

        /// <summary>出力項目 Key1SyukasakiMei1 の表示用文字列</summary>
        public string Key1SyukasakiMei1Text { get; set; }

        /// <summary>出力項目 Key1SyukasakiMei2 の表示用文字列</summary>
        public string Key1SyukasakiMei2Text { get; set; }

        /// <summary>出力項目 Key1Tanaban の表示用文字列</summary>
        public string Key1TanabanText { get; set; }

        /// <summary>出力項目 Key1TantosyaCode の表示用文字列</summary>
        public string Key1TantosyaCodeText { get; set; }

        /// <summary>出力項目 Key1TantosyaMei1 の表示用文字列</summary>
        public string Key1TantosyaMei1Text { get; set; }

        /// <summary>出力項目 Key1TantosyaMei2 の表示用文字列</summary>
        public string Key1TantosyaMei2Text { get; set; }

        /// <summary>出力項目 Key1Tel の表示用文字列</summary>
        public string Key1TelText { get; set; }

        /// <summary>出力項目 Key1YubinBango の表示用文字列</summary>
        public string Key1YubinBangoText { get; set; }

        /// <summary>出力項目 Key2BumonCode の表示用文字列</summary>
        public string Key2BumonCodeText { get; set; }

        /// <summary>出力項目 Key2BumonMei1 の表示用文字列</summary>
        public string Key2BumonMei1Text { get; set; }

        /// <summary>出力項目 Key2BumonMei2 の表示用文字列</summary>
        public string Key2BumonMei2Text { get; set; }

        /// <summary>出力項目 Key2Code の表示用文字列</summary>
        public string Key2CodeText { get; set; }

        /// <summary>出力項目 Key2Color の表示用文字列</summary>
        public string Key2ColorText { get; set; }

        /// <summary>出力項目 Key2Ijyokensu の表示用文字列</summary>
        public string Key2IjyokensuText { get; set; }

        /// <summary>出力項目 Key2Jusyo1 の表示用文字列</summary>
        public string Key2Jusyo1Text { get; set; }

        /// <summary>出力項目 Key2Jusyo2 の表示用文字列</summary>
        public string Key2Jusyo2Text { get; set; }

        /// <summary>出力項目 Key2KikakuKataban の表示用文字列</summary>
        public string Key2KikakuKatabanText { get; set; }

        /// <summary>出力項目 Key2Kikaku の表示用文字列</summary>
        public string Key2KikakuText { get; set; }

        /// <summary>出力項目 Key2LotNo の表示用文字列</summary>
        public string Key2LotNoText { get; set; }

        /// <summary>出力項目 Key2LotYukoKigen の表示用文字列</summary>
        public string Key2LotYukoKigenText { get; set; }

        /// <summary>出力項目 Key2Mei1 の表示用文字列</summary>
        public string Key2Mei1Text { get; set; }

        /// <summary>出力項目 Key2Mei2 の表示用文字列</summary>
        public string Key2Mei2Text { get; set; }

        /// <summary>出力項目 Key2ProjectCode の表示用文字列</summary>
        public string Key2ProjectCodeText { get; set; }

        /// <summary>出力項目 Key2ProjectMei1 の表示用文字列</summary>
        public string Key2ProjectMei1Text { get; set; }

        /// <summary>出力項目 Key2Size の表示用文字列</summary>
        public string Key2SizeText { get; set; }

        /// <summary>出力項目 Key2SokoCode の表示用文字列</summary>
        public string Key2SokoCodeText { get; set; }

        /// <summary>出力項目 Key2SokoMei1 の表示用文字列</summary>
        public string Key2SokoMei1Text { get; set; }

        /// <summary>出力項目 Key2Soko の表示用文字列</summary>
        public string Key2SokoText { get; set; }

        /// <summary>出力項目 Key2SyohinKubun1 の表示用文字列</summary>
        public string Key2SyohinKubun1Text { get; set; }

        /// <summary>出力項目 Key2SyohinKubun2 の表示用文字列</summary>
        public string Key2SyohinKubun2Text { get; set; }

        /// <summary>出力項目 Key2SyohinKubunCode の表示用文字列</summary>
        public string Key2SyohinKubunCodeText { get; set; }

        /// <summary>出力項目 Key2SyohinKubunMei1 の表示用文字列</summary>
        public string Key2SyohinKubunMei1Text { get; set; }

        /// <summary>出力項目 Key2SyohinKubunMei2 の表示用文字列</summary>
        public string Key2SyohinKubunMei2Text { get; set; }

        /// <summary>出力項目 Key2SyohinMei2 の表示用文字列</summary>
        public string Key2SyohinMei2Text { get; set; }

        /// <summary>出力項目 Key2SyukasakiCode の表示用文字列</summary>
        public string Key2SyukasakiCodeText { get; set; }

        /// <summary>出力項目 Key2SyukasakiMei1 の表示用文字列</summary>
        public string Key2SyukasakiMei1Text { get; set; }

        /// <summary>出力項目 Key2SyukasakiMei2 の表示用文字列</summary>
        public string Key2SyukasakiMei2Text { get; set; }

        /// <summary>出力項目 Key2Tanaban の表示用文字列</summary>
        public string Key2TanabanText { get; set; }

        /// <summary>出力項目 Key2TantosyaCode の表示用文字列</summary>
        public string Key2TantosyaCodeText { get; set; }

        /// <summary>出力項目 Key2TantosyaMei1 の表示用文字列</summary>
        public string Key2TantosyaMei1Text { get; set; }

        /// <summary>出力項目 Key2TantosyaMei2 の表示用文字列</summary>
        public string Key2TantosyaMei2Text { get; set; }

        /// <summary>出力項目 Key2Tel の表示用文字列</summary>
        public string Key2TelText { get; set; }

        /// <summary>出力項目 Key2YubinBango の表示用文字列</summary>
        public string Key2YubinBangoText { get; set; }

        /// <summary>出力項目 Key3BumonCode の表示用文字列</summary>
        public string Key3BumonCodeText { get; set; }

        /// <summary>出力項目 Key3BumonMei1 の表示用文字列</summary>
        public string Key3BumonMei1Text { get; set; }

        /// <summary>出力項目 Key3BumonMei2 の表示用文字列</summary>
        public string Key3BumonMei2Text { get; set; }

        /// <summary>出力項目 Key3Code の表示用文字列</summary>
        public string Key3CodeText { get; set; }

        /// <summary>出力項目 Key3Color の表示用文字列</summary>
        public string Key3ColorText { get; set; }

        /// <summary>出力項目 Key3Ijyokensu の表示用文字列</summary>
        public string Key3IjyokensuText { get; set; }

        /// <summary>出力項目 Key3Jusyo1 の表示用文字列</summary>
        public string Key3Jusyo1Text { get; set; }

        /// <summary>出力項目 Key3Jusyo2 の表示用文字列</summary>
        public string Key3Jusyo2Text { get; set; }

        /// <summary>出力項目 Key3KikakuKataban の表示用文字列</summary>
        public string Key3KikakuKatabanText { get; set; }

        /// <summary>出力項目 Key3Kikaku の表示用文字列</summary>
        public string Key3KikakuText { get; set; }

        /// <summary>出力項目 Key3LotNo の表示用文字列</summary>
        public string Key3LotNoText { get; set; }

        /// <summary>出力項目 Key3LotYukoKigen の表示用文字列</summary>
        public string Key3LotYukoKigenText { get; set; }

        /// <summary>出力項目 Key3Mei1 の表示用文字列</summary>
        public string Key3Mei1Text { get; set; }

        /// <summary>出力項目 Key3Mei2 の表示用文字列</summary>
        public string Key3Mei2Text { get; set; }

        /// <summary>出力項目 Key3ProjectCode の表示用文字列</summary>
        public string Key3ProjectCodeText { get; set; }

        /// <summary>出力項目 Key3ProjectMei1 の表示用文字列</summary>
        public string Key3ProjectMei1Text { get; set; }

        /// <summary>出力項目 Key3Size の表示用文字列</summary>
        public string Key3SizeText { get; set; }

        /// <summary>出力項目 Key3SokoCode の表示用文字列</summary>
        public string Key3SokoCodeText { get; set; }

        /// <summary>出力項目 Key3SokoMei1 の表示用文字列</summary>
        public string Key3SokoMei1Text { get; set; }

        /// <summary>出力項目 Key3Soko の表示用文字列</summary>
        public string Key3SokoText { get; set; }

        /// <summary>出力項目 Key3SyohinKubun1 の表示用文字列</summary>
        public string Key3SyohinKubun1Text { get; set; }

        /// <summary>出力項目 Key3SyohinKubun2 の表示用文字列</summary>
        public string Key3SyohinKubun2Text { get; set; }

        /// <summary>出力項目 Key3SyohinKubunCode の表示用文字列</summary>
        public string Key3SyohinKubunCodeText { get; set; }

        /// <summary>出力項目 Key3SyohinKubunMei1 の表示用文字列</summary>
        public string Key3SyohinKubunMei1Text { get; set; }

        /// <summary>出力項目 Key3SyohinKubunMei2 の表示用文字列</summary>
        public string Key3SyohinKubunMei2Text { get; set; }

        /// <summary>出力項目 Key3SyohinMei2 の表示用文字列</summary>
        public string Key3SyohinMei2Text { get; set; }

        /// <summary>出力項目 Key3SyukasakiCode の表示用文字列</summary>
        public string Key3SyukasakiCodeText { get; set; }

        /// <summary>出力項目 Key3SyukasakiMei1 の表示用文字列</summary>
        public string Key3SyukasakiMei1Text { get; set; }

        /// <summary>出力項目 Key3SyukasakiMei2 の表示用文字列</summary>
        public string Key3SyukasakiMei2Text { get; set; }

        /// <summary>出力項目 Key3Tanaban の表示用文字列</summary>
        public string Key3TanabanText { get; set; }

        /// <summary>出力項目 Key3TantosyaCode の表示用文字列</summary>
        public string Key3TantosyaCodeText { get; set; }

        /// <summary>出力項目 Key3TantosyaMei1 の表示用文字列</summary>
        public string Key3TantosyaMei1Text { get; set; }

        /// <summary>出力項目 Key3TantosyaMei2 の表示用文字列</summary>
        public string Key3TantosyaMei2Text { get; set; }

        /// <summary>出力項目 Key3Tel の表示用文字列</summary>
        public string Key3TelText { get; set; }

        /// <summary>出力項目 Key3YubinBango の表示用文字列</summary>
        public string Key3YubinBangoText { get; set; }

        /// <summary>出力項目 KikakuKataban の表示用文字列</summary>
        public string KikakuKatabanText { get; set; }

        /// <summary>出力項目 Kikaku の表示用文字列</summary>
        public string KikakuText { get; set; }

        /// <summary>出力項目 LotNo の表示用文字列</summary>
        public string LotNoText { get; set; }

        /// <summary>出力項目 LotYukoKigen の表示用文字列</summary>
        public string LotYukoKigenText { get; set; }

        /// <summary>出力項目 ProjectIjyokensu の表示用文字列</summary>
        public string ProjectIjyokensuText { get; set; }

        /// <summary>出力項目 ProjectMei1 の表示用文字列</summary>
        public string ProjectMei1Text { get; set; }

        /// <summary>出力項目 Size の表示用文字列</summary>
        public string SizeText { get; set; }

        /// <summary>出力項目 SokoIjyokensu の表示用文字列</summary>
        public string SokoIjyokensuText { get; set; }

        /// <summary>出力項目 SokoMei1 の表示用文字列</summary>
        public string SokoMei1Text { get; set; }

        /// <summary>出力項目 SokoSoko の表示用文字列</summary>
        public string SokoSokoText { get; set; }

        /// <summary>出力項目 SyohinKubun1 の表示用文字列</summary>
        public string SyohinKubun1Text { get; set; }

        /// <summary>出力項目 SyohinKubun2 の表示用文字列</summary>
        public string SyohinKubun2Text { get; set; }

        /// <summary>出力項目 SyohinKubunIjyokensu の表示用文字列</summary>
        public string SyohinKubunIjyokensuText { get; set; }

        /// <summary>出力項目 SyohinKubunKensu の表示用文字列</summary>
        public string SyohinKubunKensuText { get; set; }

        /// <summary>出力項目 SyohinKubunMei1 の表示用文字列</summary>
        public string SyohinKubunMei1Text { get; set; }

        /// <summary>出力項目 SyohinKubunMei2 の表示用文字列</summary>
        public string SyohinKubunMei2Text { get; set; }

        /// <summary>出力項目 SyohinMei2 の表示用文字列</summary>
        public string SyohinMei2Text { get; set; }

        /// <summary>出力項目 SyuIjyokensu の表示用文字列</summary>
        public string SyuIjyokensuText { get; set; }

        /// <summary>出力項目 SyuJusyo1 の表示用文字列</summary>
        public string SyuJusyo1Text { get; set; }

        /// <summary>出力項目 SyuJusyo2 の表示用文字列</summary>
        public string SyuJusyo2Text { get; set; }

        /// <summary>出力項目 SyuTanaban の表示用文字列</summary>
        public string SyuTanabanText { get; set; }

        /// <summary>出力項目 SyuTel の表示用文字列</summary>
        public string SyuTelText { get; set; }

        /// <summary>出力項目 SyuYubinBango の表示用文字列</summary>
        public string SyuYubinBangoText { get; set; }

        /// <summary>出力項目 SyukasakiMei1 の表示用文字列</summary>
        public string SyukasakiMei1Text { get; set; }

        /// <summary>出力項目 SyukasakiMei2 の表示用文字列</summary>
        public string SyukasakiMei2Text { get; set; }

        /// <summary>出力項目 TantosyaIjyokensu の表示用文字列</summary>
        public string TantosyaIjyokensuText { get; set; }

        /// <summary>出力項目 TantosyaKensu の表示用文字列</summary>
        public string TantosyaKensuText { get; set; }

        /// <summary>出力項目 TantosyaMei1 の表示用文字列</summary>
        public string TantosyaMei1Text { get; set; }

        /// <summary>出力項目 TantosyaMei2 の表示用文字列</summary>
        public string TantosyaMei2Text { get; set; }
    }
}
