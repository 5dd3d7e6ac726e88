/*
 * Adds bulk adding and condition search to an observable list of documents, so the list still
 * reports each change through the standard collection events.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の一覧です。変わると CollectionChanged を起こします。
    /// </summary>
    public partial class DocumentItemCollection : ObservableCollection<DocumentItem>
    {
        /// <summary>まとめて追加します。</summary>
        public void AddRange(IEnumerable<DocumentItem> items)
        {
            // Items are added one by one, so CollectionChanged is raised once per item, not once
            // for the whole batch.
            foreach (DocumentItem item in items)
            {
                this.Add(item);
            }
        }

        /// <summary>条件に合う電子証憑を並びのままの一覧で返します。</summary>
        public List<DocumentItem> FindAll(System.Predicate<DocumentItem> match)
        {
            // Returns a new list in collection order. Removing items from the collection does not
            // change it.
            var found = new List<DocumentItem>();
            foreach (DocumentItem item in this)
            {
                if (match(item))
                {
                    found.Add(item);
                }
            }
            return found;
        }
    }
}
