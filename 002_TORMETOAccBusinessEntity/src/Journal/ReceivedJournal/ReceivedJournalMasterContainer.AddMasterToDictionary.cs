/*
 * Registers masters in an ID-keyed dictionary for the container.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal
{
    internal partial class ReceivedJournalMasterContainer
    {
        /// <summary>
        /// マスターをIDをキーにして辞書に登録します。同じIDが既にあるときは後から渡したもので置き換えます。
        /// </summary>
        private void AddMasterToDictionary<T>(Dictionary<int, T> dictionary, IEnumerable<T> masters) where T : IEntityId
        {
            foreach (T master in masters)
            {
                // The indexer overwrites a duplicate ID instead of throwing as Add would; a null
                // masters sequence throws.
                dictionary[master.Id] = master;
            }
        }
    }
}
