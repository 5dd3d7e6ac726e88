/*
 * Item spec list with an extra lookup by item name.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// 項目の仕様の集まりです。項目名でも引けます。
    /// </summary>
    public class ItemSpecCollection : List<ItemSpec>
    {
        /// <summary>項目名が itemName の仕様（ないときは null）</summary>
        public ItemSpec this[string itemName]
        {
            // Returns the first spec whose name is exactly equal; later duplicates are never found
            // by name.
            get { return this.Find(spec => spec.ItemName == itemName); }
        }
    }
}
