/*
 * Renumbers pay journal entries in place by their position in the list.
 */
using System.Collections.Generic;

namespace TORMETO.Acc.Client.Journal.AF70
{
    /// <summary>
    /// 給与仕訳の一覧の操作です。
    /// </summary>
    internal static class JournalPayListExtension
    {
        /// <summary>一覧の順に行番号（1 から）を付け直します。</summary>
        public static void SetLineNumber(this List<BusinessEntity.BEJournalPay> journalPayList)
        {
            for (int index = 0; index < journalPayList.Count; index++)
            {
                journalPayList[index].LineNumber = index + 1;
            }
        }
    }
}
