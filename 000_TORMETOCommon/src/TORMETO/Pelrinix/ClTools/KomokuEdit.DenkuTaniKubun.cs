/*
 * Maps two enums to display names. Slip categories map to fixed labels, with credit sales worded
 * as purchases in the payment application. Unit categories map to the company's own names from the
 * system info.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>
        /// 伝区を名称にします（売上管理なら「掛売上」、支払管理なら「掛仕入」）。伝区のない行は空です。
        /// </summary>
        public static string EditDenku(Denku denku, PelrinixKanApplicationType applicationType)
        {
            switch (denku)
            {
                case Denku.Kakeuriage:
                    // One Kakeuriage value serves both applications. Only the Shiharai application
                    // type switches the label to 掛仕入, and every other type gets 掛売上.
                    return applicationType == PelrinixKanApplicationType.Shiharai ? "掛仕入" : "掛売上";
                case Denku.Genshu:
                    return "現収";
                case Denku.Card:
                    return "カード";
                case Denku.Other:
                    return "その他";
                case Denku.Credit:
                    return "ｸﾚｼﾞｯﾄ";
                case Denku.KariSeikyusho:
                    return "仮納品";
                case Denku.Keiyaku:
                    return "契約";
                // Any value not listed, including rows without a category, gives an empty string
                // instead of an error.
                default:
                    return string.Empty;
            }
        }
    
        /// <summary>
        /// 単位区分の名称を返します（単位区分１～５は会社ごとの呼び名、区分なしは単位）。
        /// </summary>
        public static string GetTaniKubunMei(PkbnType taniKubun, BESysInfo sysInfo)
        {
            // Each case reads a property of sysInfo, so it must not be null.
            switch (taniKubun)
            {
                case PkbnType.Tani1:
                    return sysInfo.TaniKubun1Mei;
                case PkbnType.Tani2:
                    return sysInfo.TaniKubun2Mei;
                case PkbnType.Tani3:
                    return sysInfo.TaniKubun3Mei;
                case PkbnType.Tani4:
                    return sysInfo.TaniKubun4Mei;
                case PkbnType.Tani5:
                    return sysInfo.TaniKubun5Mei;
                // Any value other than Tani1–Tani5 falls back to the plain unit name, so an
                // unlisted category still shows text.
                default:
                    return sysInfo.TaniMei;
            }
        }
    }
}
