/*
 * Lets reports that build their layout in code start from a layout with no page settings, types or
 * items, and exposes its color and pen type collections. Pages, rows, columns, colors, borders and
 * items can then all be added in code. The protected constructor marks the result as not an Excel
 * design.
 */
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Common
{
    public partial class OutputDesignLayoutBuilder
    {
        /// <summary>
        /// コンストラクタ。空の見栄え情報から、ページ・行・列・色・罫線・項目をコードで組み立てる帳票（残高表など）に使います。
        /// </summary>
        protected OutputDesignLayoutBuilder()
            : this(EmptyLayout(), false)
        {
        }

        /// <summary>
        /// 空の見栄え情報です（OutputDesignLayout のコンストラクタは電子インボイスの帳票設計を読むので、そのページ・種類・項目を空にします）。
        /// </summary>
        private static OutputDesignLayout EmptyLayout()
        {
            // The page is replaced with a fresh Page, and each of the eight collections is
            // cleared, so nothing from the default design reaches the code-built report.
            OutputDesignLayout layout = new OutputDesignLayout() { Page = new Page() };
            layout.RowTypes.Clear();
            layout.ColumnTypes.Clear();
            layout.ColorTypes.Clear();
            layout.PenTypes.Clear();
            layout.HeaderItems.Clear();
            layout.BodyItems.Clear();
            layout.FooterItems.Clear();
            layout.GlobalItems.Clear();
            return layout;
        }

        /// <summary>文字色の種類</summary>
        public ColorTypeCollection ColorTypes
        {
            get { return this.m_Layout.ColorTypes; }
        }

        /// <summary>罫線の種類</summary>
        public PenTypeCollection PenTypes
        {
            get { return this.m_Layout.PenTypes; }
        }
    }
}
