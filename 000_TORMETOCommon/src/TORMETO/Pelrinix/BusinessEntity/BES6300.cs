/*
 * Declares the row kinds and payment kinds for the payment detail report. Neither enum sets its
 * values, so C# numbers each member one above the member before it, starting from 0. Each alias
 * takes its target's value, so the next new member still continues the count: Detail 0, Key2Total
 * 1, Key2Kaikake 2, up to TaishoSeisanbiSyukeiNaikin 33. Inserting or moving a member shifts every
 * later value, which matters wherever these values are stored or compared as numbers.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細表の１行（支払伝票の明細、キー２・キー１・期間の計、種別毎合計）です。
    /// </summary>
    [Serializable]
    public partial class BES6300 : BEPaymentsDetailRowBase
    {
        /// <summary>行の種類（同じ段の計は、別の版の名前を別名にしています）</summary>
        public enum DataKubunType
        {
            /// <summary>支払伝票の明細</summary>
            Detail,
            BkSyubetsu = Detail,
            /// <summary>
            /// BkSyubetsu and PELRINIX both equal 0, the same as Detail and as
            /// default(DataKubunType), so a row whose kind was never set reads as a detail row.
            /// </summary>
            PELRINIX = Detail,

            /// <summary>キー２の合計</summary>
            Key2Total,
            /// <summary>
            /// Key2Total follows PELRINIX (0) and so gets 1; the alias lines before it do not
            /// advance the count.
            /// </summary>
            OtherTotal = Key2Total,

            /// <summary>キー２の買掛計</summary>
            Key2Kaikake,
            Key2KaikakeTotal = Key2Kaikake,
            OtherKaikakeTotal = Key2Kaikake,

            /// <summary>キー２の未払計</summary>
            Key2Miharai,
            Key2MibaraiTotal = Key2Miharai,
            OtherMikaraiTotal = Key2Miharai,

            /// <summary>キー２の前払計</summary>
            Key2Maebarai,
            Key2MaebaraiTotal = Key2Maebarai,
            OtherMaebaraiTotal = Key2Maebarai,

            /// <summary>キー１の合計（毎計）</summary>
            Key1Total,
            /// <summary>
            /// Key1Total is 5, coming after the four key-2 members 1 to 4.
            /// </summary>
            GotoTotal = Key1Total,

            /// <summary>キー１の買掛計</summary>
            Key1Kaikake,
            Key1KaikakeTotal = Key1Kaikake,
            GotoKaikakeTotal = Key1Kaikake,

            /// <summary>キー１の未払計</summary>
            Key1Miharai,
            Key1MibaraiTotal = Key1Miharai,
            GotoMikaraiTotal = Key1Miharai,

            /// <summary>キー１の前払計</summary>
            Key1Maebarai,
            Key1MaebaraiTotal = Key1Maebarai,
            GotoMaebaraiTotal = Key1Maebarai,

            /// <summary>期間合計</summary>
            TotalGokei,
            /// <summary>
            /// TotalGokei is 9, and its three aliases all compare equal to it.
            /// </summary>
            KikanTotal = TotalGokei,
            GOKEI = TotalGokei,
            Goukei = TotalGokei,

            /// <summary>期間の買掛計</summary>
            TotalKaikake,
            KikanKaikakeTotal = TotalKaikake,
            KAIKEI = TotalKaikake,

            /// <summary>期間の未払計</summary>
            TotalMiharai,
            KikanMibaraiTotal = TotalMiharai,
            KikanMikaraiTotal = TotalMiharai,
            MIHARAI = TotalMiharai,

            /// <summary>期間の前払計</summary>
            TotalMaebarai,
            KikanMaebaraiTotal = TotalMaebarai,
            MAEBARAI = TotalMaebarai,

            /// <summary>種別毎合計（見出し・合計）</summary>
            Genkin,
            /// <summary>
            /// Genkin here is 13, a row kind, and differs from SyubetsuType.Genkin (1); Sosai and
            /// Nebiki overlap the same way. Compare each name with its own enum.
            /// </summary>
            MultiRodatsuSyubetsuGokeiHyoji = Genkin,

            /// <summary>種別毎の買掛計</summary>
            Sosai,
            MultiRodatsuSyubetsuKaikakeTotal = Sosai,

            /// <summary>種別毎の未払計</summary>
            Hikaniryo,
            MultiRodatsuSyubetsuMibaraiTotal = Hikaniryo,

            /// <summary>種別毎の前払計</summary>
            Nebiki,
            MultiRodatsuSyubetsuMaebaraiTotal = Nebiki,

            /// <summary>キー２の集計行</summary>
            Key2Syukei,

            /// <summary>キー１の集計行（キー２ごと）</summary>
            Key1SyukeiKey2,

            /// <summary>科目の行（出力しない）</summary>
            Kamoku,

            /// <summary>場所の行</summary>
            BkBasyo,

            /// <summary>オフラインの支払伝票</summary>
            OFFLINE,

            /// <summary>支払日集計（外勤）</summary>
            ShiharaibiSyukeiGaikinGenkin,
            /// <summary>
            /// The eight outside-duty kinds run from 22 to 29 in the same order as SyubetsuType
            /// Genkin to Densai (1 to 8), so each equals that type plus 21. Reordering either list
            /// ends that match.
            /// </summary>
            ShiharaibiSyukeiGaikinFurikomi,
            ShiharaibiSyukeiGaikinKogite,
            ShiharaibiSyukeiGaikinTegata,
            ShiharaibiSyukeiGaikinSosai,
            ShiharaibiSyukeiGaikinNebiki,
            ShiharaibiSyukeiGaikinSonota,
            ShiharaibiSyukeiGaikinDensai,

            /// <summary>支払日集計（内勤）</summary>
            ShiharaibiSyukeiNaikinDensai,

            /// <summary>対象精算日集計</summary>
            TaishoSeisanbiSyukei,
            TaishoSeisanbiSyukeiGaikin,
            TaishoSeisanbiSyukeiNaikin,
        }

        /// <summary>支払の種別</summary>
        public enum SyubetsuType
        {
            /// <summary>
            /// None is 0, which is also the value of a Syubetsu that was never set.
            /// </summary>
            None,
            Genkin,
            Furikomi,
            Kogite,
            /// <summary>
            /// Kogitte shares 3 with Kogite, so Tegata after it is 4.
            /// </summary>
            Kogitte = Kogite,
            Tegata,
            Sosai,
            Nebiki,
            Sonota,
            Densai,
            /// <summary>種別毎合計の合計行</summary>
            Syukei,
            ShubetsuTotal = Syukei,
            /// <summary>種別毎合計の見出し</summary>
            Kei,
            /// <summary>率</summary>
            Ritsu,
        }
    }
}
