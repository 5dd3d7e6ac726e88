/*
 * Orders BEListConditionEntry items by PageNumber, then by ColumnNumber on the same page,
 * returning the sign IComparer expects.
 */
using System.Collections.Generic;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// カスタム帳票リストの設定項目比較クラス
    /// ListConditionEntryをページ、列で並び変える際に比較を行う処理のクラス
    /// </summary>
    class ListConditionEntryCompare : IComparer<BEListConditionEntry>
    {
        /// <summary>カスタム帳表リスト設定項目を比較する</summary>
        /// <param name="x">カスタム帳表設定項目</param>
        /// <param name="y">カスタム帳票設定項目</param>
        /// <returns>比較結果</returns>
        public int Compare(BEListConditionEntry x, BEListConditionEntry y)
        {
            int c = 0;

            // ページ NO
            c = x.PageNumber - y.PageNumber;
            // Column breaks only ties: page 1 column 5 precedes page 2 column 1, since 1 - 2 = -1.
            if (c == 0)
            {
                // 列 NO
                c = x.ColumnNumber - y.ColumnNumber;
            }

            // Zero means matching page and column.
            return c;
        }
    }
}
