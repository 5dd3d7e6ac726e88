/*
 * Describes one column of an entity list: header text, width, sortability, visibility, alignment
 * and the EntityItem that turns an entity into its display string. Compare orders two entities by
 * those display strings through StringTool.Compare under the given collation, and Sort applies it
 * to a whole list in either direction. Subclasses can override Compare to sort by something other
 * than the shown text, and Sort still handles the direction for them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    /// <summary>
    /// エンティティ一覧の列。見出し・幅・並べ替えの可否・表示の有無・配置と、値を取り出す EntityItem を持ちます。
    /// 並べ替えは EntityItem の値を照合順序に従って比べます。
    /// </summary>
    public class ListItem<T>
    {
        /// <summary>
        /// Width and Visible stay settable after construction because the collection rescales
        /// widths for DPI; the other values are fixed here.
        /// </summary>
        public ListItem(string headerText, int width, bool sortable, bool visible, HorizontalAlignment alignment, EntityItem<T> item)
        {
            this.HeaderText = headerText;
            this.Width = width;
            this.Sortable = sortable;
            this.Visible = visible;
            this.Alignment = alignment;
            this.Item = item;
        }

        /// <summary>見出し</summary>
        public string HeaderText { get; private set; }

        /// <summary>列の幅（ピクセル）</summary>
        public int Width { get; set; }

        /// <summary>見出しのクリックで並べ替えられるか</summary>
        public bool Sortable { get; private set; }

        /// <summary>列を表示するか</summary>
        public bool Visible { get; set; }

        /// <summary>配置</summary>
        public HorizontalAlignment Alignment { get; private set; }

        /// <summary>値を取り出す項目</summary>
        public EntityItem<T> Item { get; private set; }

        /// <summary>エンティティの表示値</summary>
        public string GetValue(T entity)
        {
            // Delegates to the EntityItem, so the text shown in the list and the text used for
            // sorting come from the same place.
            return this.Item.GetValue(entity);
        }

        /// <summary>2 つのエンティティを比べます（昇順の向き）。</summary>
        public virtual int Compare(T x, T y, DatabaseCollationType collation)
        {
            // Gives ascending order only; Sort gets descending order by swapping the arguments
            // rather than by negating this result.
            return StringTool.Compare(this.GetValue(x), this.GetValue(y), collation);
        }

        /// <summary>エンティティの並びをこの列で並べ替えます。</summary>
        public void Sort(List<T> entities, bool ascending, DatabaseCollationType collation)
        {
            // A null list is left alone instead of throwing.
            if (entities == null)
            {
                return;
            }
            // Swapping x and y for descending order means an override never has to know the
            // direction. List.Sort is not stable, so rows with equal values may come out in a
            // different order after each sort.
            entities.Sort((x, y) => ascending ? this.Compare(x, y, collation) : this.Compare(y, x, collation));
        }
    }
}
