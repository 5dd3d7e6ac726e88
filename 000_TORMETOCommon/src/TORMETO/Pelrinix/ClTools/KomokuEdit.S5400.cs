/*
 * Looks up the company's own name for each of eight payment types in the system info, so the text
 * comes from settings and not from the code.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>
        /// 支払種別の名称（会社ごとの呼び名）を返します。
        /// </summary>
        /// <param name="syubetsu">支払種別</param>
        /// <param name="sysInfo">システム管理情報</param>
        public static string GetShiharaiSyubetsuString(PaymentType syubetsu, BESysInfo sysInfo)
        {
            // Every listed type reads from sysInfo, so it must not be null for them. An unlisted
            // type returns before sysInfo is touched.
            switch (syubetsu)
            {
                case PaymentType.Genkin:
                    return sysInfo.ShiharaiSyubetsuGenkinMei;
                case PaymentType.Kogite:
                    return sysInfo.ShiharaiSyubetsuKogiteMei;
                case PaymentType.Furikomi:
                    return sysInfo.ShiharaiSyubetsuFurikomiMei;
                case PaymentType.Tegata:
                    return sysInfo.ShiharaiSyubetsuTegataMei;
                case PaymentType.Sosai:
                    return sysInfo.ShiharaiSyubetsuSosaiMei;
                case PaymentType.Densai:
                    return sysInfo.ShiharaiSyubetsuDensaiMei;
                case PaymentType.Nebiki:
                    return sysInfo.ShiharaiSyubetsuNebikiMei;
                case PaymentType.Sonota:
                    return sysInfo.ShiharaiSyubetsuSonotaMei;
                // Unlisted values give empty text instead of an error.
                default:
                    return string.Empty;
            }
        }
    }
}
