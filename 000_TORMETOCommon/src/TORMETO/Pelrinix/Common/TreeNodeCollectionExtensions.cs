using System;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 照会画面の項目のツリーの拡張メソッドです。
    /// </summary>
    public static class TreeNodeCollectionExtensions
    {
        /// <summary>
        /// キー（ノードの名前）のノードがあるかを二分探索で調べます。ツリーのノードはキーの順（序数比較）に加えてあるものとします。
        /// </summary>
        public static bool ContainsKeyOnBinary(this TreeNodeCollection nodes, string key)
        {
            int low = 0;
            int high = nodes.Count - 1;
            while (low <= high)
            {
                int middle = low + (high - low) / 2;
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
