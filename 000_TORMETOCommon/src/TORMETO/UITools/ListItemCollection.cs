/*
 * Holds the columns of an entity list together with the current sort column index, the sort
 * direction and the collation. Sort hands the list to the column at SortIndex, ScaleByDpi rewrites
 * each column's stored width in place, and SetupListHeader rebuilds a ListView's columns from the
 * visible items only. Each ColumnHeader carries its ListItem in Tag, because header positions skip
 * hidden items and so differ from the collection's indexes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    /// <summary>
    /// エンティティ一覧の列の集まり。並べ替えの列（SortIndex）と向き（Ascending）、照合順序を持ち、
    /// 一覧（ListView）の見出しを作ります。
    /// </summary>
    public class ListItemCollection<T> : Collection<ListItem<T>>
    {
        public ListItemCollection()
        {
            // Ascending starts true; SortIndex starts at 0, the first column.
            this.Ascending = true;
        }

        /// <summary>並べ替えの列の番号</summary>
        public int SortIndex { get; set; }

        /// <summary>昇順なら true</summary>
        public bool Ascending { get; set; }

        /// <summary>並べ替えに使う照合順序</summary>
        public DatabaseCollationType Collation { get; set; }

        /// <summary>いまの列と向きで並べ替えます。</summary>
        public void Sort(List<T> entities)
        {
            // An index out of range, including the default 0 on an empty collection, skips sorting
            // and leaves the list in its current order.
            if (this.SortIndex < 0 || this.SortIndex >= this.Count)
            {
                return;
            }
            // SortIndex counts every column, hidden ones included, so it is an index into this
            // collection and not a ListView column index.
            this[this.SortIndex].Sort(entities, this.Ascending, this.Collation);
        }

        /// <summary>列の幅を画面の DPI に合わせます。</summary>
        public void ScaleByDpi()
        {
            foreach (ListItem<T> item in this)
            {
                // Overwrites the stored width, so a second call scales the already scaled value
                // again.
                item.Width = ControlTool.GetPixelByDpi(item.Width);
            }
        }

        /// <summary>表示する列を一覧の見出しにします。</summary>
        public void SetupListHeader(ListView listView)
        {
            listView.BeginUpdate();
            try
            {
                // Rows are cleared along with the columns so that no row keeps subitems laid out
                // for the old columns.
                listView.Items.Clear();
                listView.Columns.Clear();
                foreach (ListItem<T> item in this)
                {
                    if (!item.Visible)
                    {
                        continue;
                    }
                    ColumnHeader column = new ColumnHeader();
                    column.Text = item.HeaderText;
                    column.Width = item.Width;
                    column.TextAlign = item.Alignment;
                    // Tag lets code that holds a ColumnHeader get back to its ListItem even after
                    // hidden columns have shifted the positions.
                    column.Tag = item;
                    listView.Columns.Add(column);
                }
            }
            finally
            {
                // EndUpdate sits in finally so the ListView resumes drawing even if adding a
                // column throws.
                listView.EndUpdate();
            }
        }
    }
}
