/*
 * Collapses each run of adjacent line rows on the same paper type into the run's first row, which
 * ends up holding the combined line flags of the whole run.
 */
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    public static partial class FinancialStatementsTool
    {
        /// <summary>
        /// 同じ帳票で続けて並んだ罫線行を1行にまとめます。後の行の罫線の位置は前の行に加えられ、後の行は取り除かれます。
        /// </summary>
        /// <param name="financialStatementsList">行のリスト(SetLineFlags で罫線の位置を設定済みのもの)</param>
        internal static void MergeLine<T>(List<T> financialStatementsList) where T : BEFinancialStatementsBase
        {
            // Walking backward lets RemoveAt(i) drop a row without shifting any row still to be
            // visited, and stopping at 1 keeps i - 1 valid. Example: three line rows at 4, 5 and 6
            // fold into row 4.
            for (int i = financialStatementsList.Count - 1; i > 0; i--)
            {
                T current = financialStatementsList[i];
                T previous = financialStatementsList[i - 1];
                if (IsLineItem(current.DisplayItemType) && IsLineItem(previous.DisplayItemType)
                    && current.PaperType == previous.PaperType)
                {
                    previous.LineFlags |= current.LineFlags;
                    financialStatementsList.RemoveAt(i);
                }
            }
        }
    }
}
