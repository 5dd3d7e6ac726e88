/*
 * Decides which side of a cash or deposit book row gets the main account, and builds the read-only
 * entry-state cell for book rows. DefineMainKmkDrCrMode tries three sources in turn: the match
 * account, then the main account, then the book type.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.A250;
using TORMETO.Controls;

namespace TORMETO.Acc.ClTools
{
    public static partial class JournalCommonTools
    {
        /// <summary>
        /// 出納帳の行で主科目を借方・貸方のどちらに置くかを決めます。相手科目が決まっていれば相手科目の貸借の反対側
        /// （収益が相手なら入金で借方、費用が相手なら出金で貸方）、決まっていなければ主科目の貸借（科目もなければ
        /// 現金出納帳は借方、預金出納帳は貸方）です。
        /// </summary>
        public static DrCrMode DefineMainKmkDrCrMode(JournalBookInfo bookInfo, JournalMasters masters, JournalBookType bookType)
        {
            // An id of 0, a lookup that fails, or a kmk whose side is neither Dr nor Cr lets the
            // decision fall through to the next step.
            BEKmk matchKmk = bookInfo.MatchKmkId != 0 ? masters.GetKmk(bookInfo.MatchKmkId, false) : null;
            if (matchKmk != null && (matchKmk.DrCrMode == DrCrMode.Dr || matchKmk.DrCrMode == DrCrMode.Cr))
            {
                // The main account takes the opposite side: a match account on Cr puts the main
                // account on Dr.
                return matchKmk.DrCrMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr;
            }
            BEKmk mainKmk = bookInfo.MainKmkId != 0 ? masters.GetKmk(bookInfo.MainKmkId, false) : null;
            if (mainKmk != null && (mainKmk.DrCrMode == DrCrMode.Dr || mainKmk.DrCrMode == DrCrMode.Cr))
            {
                return mainKmk.DrCrMode;
            }
            // Last resort: Liability books use Cr and every other book type uses Dr.
            return bookType == JournalBookType.Liability ? DrCrMode.Cr : DrCrMode.Dr;
        }

        /// <summary>入力状態（仮の伝票なら「未」を表示します。入力しません）</summary>
        public static TormetoCell CreateBodyCell_JournalState(string name, float x, float y)
        {
            // Width 2 and not editable; TabStop false keeps tab navigation from stopping on the
            // cell.
            TormetoCell cell = CreateCell(name, CellType.String, x, y, 2f, false);
            cell.TabStop = false;
            return cell;
        }
    }
}
