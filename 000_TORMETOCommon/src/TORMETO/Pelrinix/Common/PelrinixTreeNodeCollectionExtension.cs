/*
 * Tests whether a key is present, using the same ordinal binary search as FindOnBinary but
 * returning a bool.
 */
using System;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 照会画面の左のツリーの節の拡張メソッドです。
    /// </summary>
    public static partial class PelrinixTreeNodeCollectionExtension
    {
        /// <summary>
        /// キーの順に並んだ節の中に、キーの節があるかを二分探索で調べます。
        /// </summary>
        public static bool ContainsKeyOnBinary(this TreeNodeCollection nodes, string key)
        {
            int low = 0;
            int high = nodes.Count - 1;
            while (low <= high)
            {
                int middle = (low + high) / 2;
                // The nodes must be sorted by Name under CompareOrdinal, not culture order, or the
                // search can miss a node that is there.
                int compare = string.CompareOrdinal(nodes[middle].Name, key);
                if (compare == 0)
                {
                    return true;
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
            return false;
        }
    }
}
