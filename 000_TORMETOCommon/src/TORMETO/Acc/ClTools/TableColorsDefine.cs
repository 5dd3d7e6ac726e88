/*
 * Reads the table row and heading colours from AccColors on each access, and nothing is cached
 * here. Two colours come from AccColors.TableColors, and the other two are looked up by key with a
 * fallback colour.
 */
using System.Drawing;
using TORMETO.Acc.BusinessEntity;

using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 集計表の行・見出しの色です（設定ファイルの AccColors TableColors.* の名前で変えられます）。
    /// </summary>
    public static class TableColorsDefine
    {
        /// <summary>科目グループ行の文字色</summary>
        public static Color KmkGroupRowForeColor
        {
            get { return AccColors.TableColors.KmkGroupForeColor; }
        }

        /// <summary>見出科目と金額が合わない科目の行の文字色</summary>
        public static Color IsMismatchKmkRowForeColor
        {
            get { return AccColors.GetColor("TableColors.MismatchKmkRowForeColor", Color.Red); }
        }

        /// <summary>合計行の文字色（帳票の種類ごと）</summary>
        public static Color GetTotalRowForeColor(NpcPaperType paperType)
        {
            return AccColors.TableColors.GetTotalRowForeColor(paperType);
        }

        /// <summary>見出し行の背景色（帳票の種類ごとに設定できます。なければ表の見出しの色）</summary>
        public static Color GetTitleBackColor(NpcPaperType paperType)
        {
            // The key ends with paperType.ToString(), so each paper type gets its own setting
            // entry, and the table title colour is used when that entry is absent.
            return AccColors.GetColor("TableColors.TitleBackColor." + paperType, TORMETO.Controls.DefaultLabelStyle.TableTitleBackColor);
        }
    }
}
