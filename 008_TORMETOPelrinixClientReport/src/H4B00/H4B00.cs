/*
 * Declares the name strings of the H4B00 report: cell names, a default text height, column names,
 * FormatRowType keys and two sets of total-row cell names. Many cell values are short codes unlike
 * their identifiers, and both total-row classes reuse those codes behind a KeiRow1 or KeiRow2
 * prefix. So one identifier such as Henpin leads to Kingaku2, KeiRow1Kingaku2 and KeiRow2Kingaku2,
 * plus the column ColHenpindaka. Every member is a const in a static class, so nothing holds
 * state.
 */
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.EBTool;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.BusinessEntity;


namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    /// <summary>
    /// The Key1 to Key3 entries and their Mei1 and Mei2 names mostly equal their identifiers, but
    /// the amount and quantity entries below mostly do not. Search by value when tracing a cell.
    /// </summary>
    internal static class CellNames
    {
        public const string Key1Caption = "Key1Caption";
        public const string Key1 = "Key1";
        public const string Key1Mei1 = "Key1Mei1";
        public const string Key1Mei2 = "Key1Mei2";
        public const string Key2 = "Key2";
        public const string Key2Mei1 = "Key2Mei1";
        public const string Key2Mei2 = "Key2Mei2";
        public const string Key3 = "Key3";
        public const string Key3Mei1 = "Key3Mei1";
        public const string Key3Mei2 = "Key3Mei2";
        public const string Uriage = "Uriage";
        /// <summary>
        /// Henpin, TeiseiNebiki, ZatsuUriage, Syozapi and Ararieki take the numbered values
        /// Kingaku2 to Kingaku6 in that order, and no entry here holds Kingaku1.
        /// </summary>
        public const string Henpin = "Kingaku2";
        public const string TeiseiNebiki = "Kingaku3";
        public const string ZatsuUriage = "Kingaku4";
        /// <summary>
        /// JunUriage and JunUriagesu sit outside that numbering, holding JynKin and Jynsu.
        /// </summary>
        public const string JunUriage = "JynKin";
        public const string Syozapi = "Kingaku5";
        /// <summary>
        /// TorihikiGokei holds ToriKei, Syohizei holds Zei and RiekiRitsu holds Ritsu. These short
        /// values reappear, with a prefix, in both total-row classes.
        /// </summary>
        public const string TorihikiGokei = "ToriKei";
        public const string Syohizei = "Zei";
        public const string Genka = "Genka";
        public const string Ararieki = "Kingaku6";
        public const string RiekiRitsu = "Ritsu";
        /// <summary>
        /// The item fields shorten to SKomoku1 to SKomoku3 and UKomoku1 to UKomoku3.
        /// </summary>
        public const string SyohinKomoku1 = "SKomoku1";
        public const string SyohinKomoku2 = "SKomoku2";
        public const string SyohinKomoku3 = "SKomoku3";
        public const string UriageKomoku1 = "UKomoku1";
        public const string UriageKomoku2 = "UKomoku2";
        public const string UriageKomoku3 = "UKomoku3";
        /// <summary>
        /// Quantities are numbered Suryo1 to Suryo3 for Syukasu, Henpinsu and KariNohinsu.
        /// JunUriagesu, which sits between the last two, is skipped.
        /// </summary>
        public const string Syukasu = "Suryo1";
        public const string Henpinsu = "Suryo2";
        public const string JunUriagesu = "Jynsu";
        public const string KariNohinsu = "Suryo3";
        public const string HeikinBaika = "HBaika";
    };

    /// <summary>
    /// This const float is fixed into each reader when that reader is compiled.
    /// </summary>
    internal static class CellTextHeight
    {
        public const float DefCellHeight = 1f;
    }

    /// <summary>
    /// This class covers Key3 and the amount and quantity identifiers, not Key1, Key2 or any Mei
    /// name. Its values add Col to a longer word: Uriage holds ColUriagedaka and TeiseiNebiki holds
    /// ColNebikidaka.
    /// </summary>
    internal static class ColumnNames
    {
        public const string Key3 = "Colkey3";
        public const string Uriage = "ColUriagedaka";
        public const string Henpin = "ColHenpindaka";
        public const string TeiseiNebiki = "ColNebikidaka";
        public const string ZatsuUriage = "ColZatsuUriagedaka";
        public const string JunUriage = "ColJunUriagedaka";
        public const string Syozapi = "ColSyozapi";
        public const string TorihikiGokei = "ColTorihikiGokei";
        public const string Syohizei = "ColSyohizei";
        public const string Genka = "ColGenka";
        public const string Ararieki = "ColArarieki";
        public const string RiekiRitsu = "ColRiekiritsu";
        public const string SyohinKomoku1 = "ColSyohinKomoku1";
        public const string SyohinKomoku2 = "ColSyohinKomoku2";
        public const string SyohinKomoku3 = "ColSyohinKomoku3";
        public const string UriageKomoku1 = "ColUriageKomoku1";
        public const string UriageKomoku2 = "ColUriageKomoku2";
        public const string UriageKomoku3 = "ColUriageKomoku3";
        public const string Syukasu = "ColSyukasu";
        public const string Henpinsu = "ColHenpinsu";
        public const string JunUriagesu = "ColJunUriagesu";
        public const string KariNohinsu = "ColKariNohinsu";
        public const string HeikinBaika = "ColHeikinBaika";
    }

    /// <summary>
    /// フォーマット行タイプ
    /// </summary>
    internal static class FormatRowType
    {
        /// <summary>
        /// 標準行
        /// </summary>
        public const string Nomal = "Default";
        /// <summary>
        /// 第2キー計行題目
        /// </summary>
        public const string Key2Title = "Key2Title";
        /// <summary>
        /// 第2キー計行
        /// </summary>
        public const string Key2Total = "Key2Total";
        /// <summary>
        /// 第1キー計行
        /// </summary>
        public const string Key1Total = "Key1Total";
        /// <summary>
        /// 総合計行
        /// </summary>
        public const string Total = "Total";
    }

    /// <summary>
    /// Each value is KeiRow1 followed by the CellNames value of the same identifier; for example,
    /// Syozapi's Kingaku5 becomes KeiRow1Kingaku5. Caption has no CellNames twin and holds
    /// KeiRow1Caption.
    /// </summary>
    internal static class KeiRow1CellNames
    {
        public const string Caption = "KeiRow1Caption";
        public const string Uriage = "KeiRow1Uriage";
        public const string Henpin = "KeiRow1Kingaku2";
        public const string TeiseiNebiki = "KeiRow1Kingaku3";
        public const string ZatsuUriage = "KeiRow1Kingaku4";
        public const string JunUriage = "KeiRow1JynKin";
        public const string Syozapi = "KeiRow1Kingaku5";
        public const string TorihikiGokei = "KeiRow1ToriKei";
        public const string Syohizei = "KeiRow1Zei";
        public const string Genka = "KeiRow1Genka";
        public const string Ararieki = "KeiRow1Kingaku6";
        public const string RiekiRitsu = "KeiRow1Ritsu";
        public const string SyohinKomoku1 = "KeiRow1SKomoku1";
        public const string SyohinKomoku2 = "KeiRow1SKomoku2";
        public const string SyohinKomoku3 = "KeiRow1SKomoku3";
        public const string UriageKomoku1 = "KeiRow1UKomoku1";
        public const string UriageKomoku2 = "KeiRow1UKomoku2";
        public const string UriageKomoku3 = "KeiRow1UKomoku3";
        public const string Syukasu = "KeiRow1Suryo1";
        public const string Henpinsu = "KeiRow1Suryo2";
        public const string JunUriagesu = "KeiRow1Jynsu";
        public const string KariNohinsu = "KeiRow1Suryo3";
        public const string HeikinBaika = "KeiRow1HBaika";
    }

    /// <summary>
    /// This class is built exactly like KeiRow1CellNames with the prefix KeiRow2, member for
    /// member, including Caption, so a new total column needs an entry in both.
    /// </summary>
    internal static class KeiRow2CellNames
    {
        public const string Caption = "KeiRow2Caption";
        public const string Uriage = "KeiRow2Uriage";
        public const string Henpin = "KeiRow2Kingaku2";
        public const string TeiseiNebiki = "KeiRow2Kingaku3";
        public const string ZatsuUriage = "KeiRow2Kingaku4";
        public const string JunUriage = "KeiRow2JynKin";
        public const string Syozapi = "KeiRow2Kingaku5";
        public const string TorihikiGokei = "KeiRow2ToriKei";
        public const string Syohizei = "KeiRow2Zei";
        public const string Genka = "KeiRow2Genka";
        public const string Ararieki = "KeiRow2Kingaku6";
        public const string RiekiRitsu = "KeiRow2Ritsu";
        public const string SyohinKomoku1 = "KeiRow2SKomoku1";
        public const string SyohinKomoku2 = "KeiRow2SKomoku2";
        public const string SyohinKomoku3 = "KeiRow2SKomoku3";
        public const string UriageKomoku1 = "KeiRow2UKomoku1";
        public const string UriageKomoku2 = "KeiRow2UKomoku2";
        public const string UriageKomoku3 = "KeiRow2UKomoku3";
        public const string Syukasu = "KeiRow2Suryo1";
        public const string Henpinsu = "KeiRow2Suryo2";
        public const string JunUriagesu = "KeiRow2Jynsu";
        public const string KariNohinsu = "KeiRow2Suryo3";
        public const string HeikinBaika = "KeiRow2HBaika";
    }
}
