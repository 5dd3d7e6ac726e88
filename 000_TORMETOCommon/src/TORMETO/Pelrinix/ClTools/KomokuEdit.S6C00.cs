/*
 * Joins department, staff and description into one field, padding each code to its configured
 * length so the descriptions line up.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 部門・担当者・摘要の欄の編集です。
    /// </summary>
    public static partial class KomokuEdit
    {
        /// <summary>
        /// 部門と担当者を各々のコード桁数に揃え、摘要と半角空白で繋げます。空の部門・担当者は欄ごと省きます。
        /// </summary>
        public static string EditBumonTantoTekiyo(BESysInfo sysInfo, string bumon, string tanto, string tekiyo)
        {
            List<string> parts = new List<string>();
            if (!string.IsNullOrEmpty(bumon))
            {
                // With no system info the pad width is 0, so the code is left as it is.
                parts.Add(bumon.PadRight(sysInfo == null ? 0 : sysInfo.BumonKeta));
            }
            if (!string.IsNullOrEmpty(tanto))
            {
                parts.Add(tanto.PadRight(sysInfo == null ? 0 : sysInfo.TantosyaKeta));
            }
            // The description is always added, even when empty, so a non-empty result can end with
            // a space.
            parts.Add(tekiyo ?? string.Empty);
            return string.Join(" ", parts);
        }
    }
}
