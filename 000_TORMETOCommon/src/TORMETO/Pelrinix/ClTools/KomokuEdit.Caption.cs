/*
 * Builds heading text in two ways. A lot heading joins the item's configured name, the code and an
 * optional name. A spec/colour/size heading keeps only the parts the condition selects and joins
 * them with full-width spaces.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// ロットの見出し、規格・カラー・サイズの行の編集です。
    /// </summary>
    public static partial class KomokuEdit
    {
        /// <summary>
        /// ロットの分類の見出し（項目の呼び名：ロット（または有効期限）　商品名）を作ります。
        /// </summary>
        public static string EditLotCaption(KomokuID id, BESysInfo sysInfo, string code, string mei)
        {
            string name = sysInfo.GetName(id, false);
            string caption = string.IsNullOrEmpty(name) ? code : name + "：" + code;
            return string.IsNullOrEmpty(mei) ? caption : caption + "　" + mei;
        }

        /// <summary>
        /// 条件で出力する規格・型番、カラー、サイズの見出しを、値（EditKikakuColorSize）と同じく全角空白でつなぎます。
        /// </summary>
        public static string EditKikakuColorSizeCaption(string kikaku, string color, string size, IKikakuColorSizeCondition condition)
        {
            // Parts the condition does not select become null, so Join drops them. condition must
            // not be null.
            return Join(condition.IsKikaku ? kikaku : null, condition.IsColor ? color : null, condition.IsSize ? size : null);
        }

        /// <summary>
        /// Skips null and empty values, so separators are never doubled or left at the ends. If
        /// every value is empty, the result is an empty string.
        /// </summary>
        private static string Join(params string[] values)
        {
            List<string> parts = new List<string>();
            foreach (string value in values)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    parts.Add(value);
                }
            }
            return string.Join("　", parts);
        }
    }
}
