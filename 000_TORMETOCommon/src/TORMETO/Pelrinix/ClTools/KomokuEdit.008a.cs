using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>
        /// キー項目の列の設定名（KomokuItem の名前：得意先は TokuisakiKey、仕入先は ShiresakiKey、商品は SyohinKey）を返します。
        /// </summary>
        public static string GetKeyName(KomokuID id)
        {
            switch (id)
            {
                case KomokuID.Tokuisaki:
                    return "TokuisakiKey";
                case KomokuID.Shiresaki:
                    return "ShiresakiKey";
                case KomokuID.Syohin:
                    return "SyohinKey";
                default:
                    return id.ToString();
            }
        }

        /// <summary>
        /// 規格・型番、色、サイズのうち条件で出すものを、空白１つで区切って並べます（印字用）。
        /// </summary>
        public static string EditKikakuColorSize(string kikaku, string color, string size, IKikakuColorSizeCondition condition)
        {
            List<string> items = new List<string>();
            if (condition.IsKikaku) items.Add(kikaku ?? string.Empty);
            if (condition.IsColor) items.Add(color ?? string.Empty);
            if (condition.IsSize) items.Add(size ?? string.Empty);
            return string.Join(" ", items).TrimEnd();
        }

        /// <summary>
        /// 規格・型番、色、サイズのうち条件で出すものを、空白１つで区切って並べます（画面用）。
        /// </summary>
        public static string GetDisplayStringKikakuColorSize(string kikaku, string color, string size, IKikakuColorSizeCondition condition)
        {
            return EditKikakuColorSize(kikaku, color, size, condition);
        }
    }
}
