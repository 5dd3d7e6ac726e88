/*
 * Snapshots each table column's width right after the table is built, and lets a header
 * right-click put those widths back. Columns are keyed by object, so a column created after the
 * snapshot has no entry and keeps its current width on restore.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 照会の表の列幅を、表を作ったときの幅に戻します（見出しの右クリックメニュー「列幅を元に戻す」）。
    /// </summary>
    public partial class PelrinixReportViewFormBase
    {
        private readonly Dictionary<TormetoColumn, float> m_InitialColumnWidths = new Dictionary<TormetoColumn, float>();

        /// <summary>表を作ったときの列幅を覚え、見出しの右クリックメニューを付けます（メニューがまだなければ）。</summary>
        private void RememberInitialWidths()
        {
            TormetoView view = this.PelrinixInquiryTable.ViewMain;
            // Cleared first so a second call drops widths of columns that have since been
            // discarded.
            this.m_InitialColumnWidths.Clear();
            foreach (TormetoColumnCollection columns in new[] { view.HeadColumns, view.BodyColumns, view.FootColumns })
            {
                foreach (TormetoColumn column in columns)
                {
                    // Stores TextWidth; OnLoad calls this before SetColWidths, so these are the
                    // widths the table was built with, not the saved ones.
                    this.m_InitialColumnWidths[column] = column.TextWidth;
                }
            }
            // Added only when the header has no menu yet, so repeated calls do not stack menus.
            if (view.HeadContextMenuStrip == null)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add("列幅を元に戻す(&R)", null, (sender, e) => this.OnRestoreWidth());
                view.HeadContextMenuStrip = menu;
            }
        }

        /// <summary>列幅を表を作ったときの幅に戻します。</summary>
        protected virtual void OnRestoreWidth()
        {
            float width;
            TormetoView view = this.PelrinixInquiryTable.ViewMain;
            foreach (TormetoColumnCollection columns in new[] { view.HeadColumns, view.BodyColumns, view.FootColumns })
            {
                foreach (TormetoColumn column in columns)
                {
                    if (this.m_InitialColumnWidths.TryGetValue(column, out width))
                    {
                        column.TextWidth = width;
                    }
                }
            }
            // Repaints once, after all widths are set.
            view.UpdateView();
        }
    }
}
