/*
 * Formats a tax rate with a reduced-rate mark and looks up company-specific names for receipt
 * types. The receipt lookup covers six payment types.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>
        /// 税率の表示（例「10%」、軽減税率なら印を付けて「8%※」）を返します。
        /// </summary>
        /// <param name="zeiritsu">税率（％）</param>
        /// <param name="taxKind">税の種類</param>
        /// <param name="keigenMark">軽減税率の印</param>
        public static string EditZeiSyubetsu(decimal zeiritsu, TaxKind taxKind, string keigenMark)
        {
            // 0.## drops trailing zeros, so 8 gives "8%" and 8.5 gives "8.5%". For a reduced rate
            // the mark goes after the percent sign, as in "8%※".
            string text = zeiritsu.ToString("0.##") + "%";
            return taxKind == TaxKind.Keigen ? text + keigenMark : text;
        }

        /// <summary>
        /// 入金種別の名称（会社ごとの呼び名）を返します。
        /// </summary>
        /// <param name="syubetsu">入金種別</param>
        /// <param name="sysInfo">システム管理情報</param>
        public static string GetNyukinSyubetsuString(PaymentType syubetsu, BESysInfo sysInfo)
        {
            switch (syubetsu)
            {
                case PaymentType.Genkin:
                    return sysInfo.NyukinSyubetsuGenkinMei;
                case PaymentType.Kogite:
                    return sysInfo.NyukinSyubetsuKogiteMei;
                case PaymentType.Furikomi:
                    return sysInfo.NyukinSyubetsuFurikomiMei;
                case PaymentType.Tegata:
                    return sysInfo.NyukinSyubetsuTegataMei;
                case PaymentType.Sosai:
                    return sysInfo.NyukinSyubetsuSosaiMei;
                case PaymentType.Densai:
                    return sysInfo.NyukinSyubetsuDensaiMei;
                // The types not listed, including the discount and other types, give empty text.
                default:
                    return string.Empty;
            }
        }
    }
}
