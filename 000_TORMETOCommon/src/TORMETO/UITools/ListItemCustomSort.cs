/*
 * A list column whose order comes from a Comparison passed in by the caller instead of from
 * comparing display strings.
 */
using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    /// <summary>
    /// 並べ替えに呼び出し側の比較メソッドを使う一覧の列。
    /// </summary>
    public class ListItemCustomSort<T> : ListItem<T>
    {
        private readonly Comparison<T> m_Comparison;

        public ListItemCustomSort(string headerText, int width, bool sortable, bool visible, HorizontalAlignment alignment,
            EntityItem<T> item, Comparison<T> comparison)
            : base(headerText, width, sortable, visible, alignment, item)
        {
            m_Comparison = comparison;
        }

        public override int Compare(T x, T y, DatabaseCollationType collation)
        {
            // Ignores the collation. Descending order still works because ListItem.Sort swaps the
            // arguments before calling this method.
            return m_Comparison(x, y);
        }
    }
}
