/*
 * Binary search over tree nodes that are already sorted by Name in ordinal string order. A node is
 * returned on an exact match; with nearest set, the insertion point is returned instead, so
 * callers can insert a new node there and keep the order.
 */
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    public static partial class PelrinixTreeNodeCollectionExtension
    {
        /// <summary>
        /// キーの順に並んだ節の中から、キーの節を二分探索で探します（なければ null）。
        /// </summary>
        public static TreeNode FindOnBinary(this TreeNodeCollection nodes, string key)
        {
            return FindOnBinary(nodes, key, false);
        }

        /// <summary>
        /// キーの順に並んだ節の中から、キーの節を二分探索で探します。なければ、nearest が true なら挿入する位置の節
        /// （キーより後の最初の節。末尾なら null）を、false なら null を返します。
        /// </summary>
        public static TreeNode FindOnBinary(this TreeNodeCollection nodes, string key, bool nearest)
        {
            int low = 0;
            int high = nodes.Count - 1;
            while (low <= high)
            {
                int middle = (low + high) / 2;
                int compare = string.CompareOrdinal(nodes[middle].Name, key);
                if (compare == 0)
                {
                    return nodes[middle];
                }
                if (compare < 0)
                {
                    low = middle + 1;
                }
                else
                {
                    high = middle - 1;
                }
            }
            // When the search fails, low is the index of the first node whose Name sorts after
            // key. For names A, C, E and key D, low ends at 2, giving E. For key F, low ends at 3,
            // which equals Count, so the result is null. An empty collection also gives null.
            return nearest && low < nodes.Count ? nodes[low] : null;
        }
    }
}
