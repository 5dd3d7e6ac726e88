/*
 * Sets every header, body, footer and global item to the page's base font name, which overrides
 * any font chosen for a single item in the design.
 */
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Common
{
    public partial class OutputDesignLayoutBuilder
    {
        /// <summary>
        /// 項目の文字の書体を、ページの基本の書体にそろえます（設計書で項目ごとに指定した書体を使いません）。
        /// </summary>
        public void SetDefaultFont()
        {
            foreach (OutputItem item in this.AllItems())
            {
                item.FontName = this.m_Layout.Page.BaseFont.Name;
            }
        }
    }
}
