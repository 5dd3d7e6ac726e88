/*
 * Collects cash slips and lets an int index look one up by UniqueId.
 */
using System.Collections.Generic;

namespace TORMETO.Acc.Client.Journal.A260
{
    public class CashInputSlipList : List<CashInputSlip>
    {
        /// <summary>
        /// This indexer hides List's positional one, so list[5] means UniqueId 5, not the sixth
        /// element.
        /// </summary>
        public CashInputSlip this[int uniqueId]
        {
            get 
            {
                // Returns the first slip whose UniqueId matches, or null if none does.
                return Find(item => item.UniqueId == uniqueId);
            }
        }

    }
}
