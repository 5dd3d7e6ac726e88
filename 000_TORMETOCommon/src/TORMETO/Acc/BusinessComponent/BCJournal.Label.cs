/*
 * Edits single fields on an already saved journal without rewriting the whole slip. Each method
 * reloads the stored journal, refuses it with the deleted error when it is missing or logically
 * deleted, and stamps one timestamp on the header and each touched row. It then writes through a
 * targeted data-access update and returns the caller's object carrying the same timestamp.
 */
using System;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// 登録済みの伝票の行（仕訳摘要）のフセンと内部取引区分だけを書き換えます（伝票入力の表から直接変更するとき）。
    /// </summary>
    public partial class BCJournal
    {
        /// <summary>行のフセンを書き換え、更新日時を付けて返します。</summary>
        public virtual BusinessEntityResult<BEJournalLabel> ModifyLabel(BEJournalLabel label, BEXComp xComp)
        {
            var result = new BusinessEntityResult<BEJournalLabel>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The lookup is by the row ID in label.Id and returns the header with the row's
            // remark. The first remark in RemList is the row being edited.
            BEJournal journal = CreateDAJournal().SelectJournalRemAndHeader(label.Id, true);
            if (journal == null || journal.Header.State == JournalState.Deleted)
            {
                return SetHasBeenDeleted(result);
            }
            // One timestamp is shared by the header, the row and the returned label, so the
            // caller's copy matches what was written.
            DateTime now = DateTime.Now;
            journal.Header.UpdateTime = now;
            journal.RemList[0].LabelId = label.LabelId;
            journal.RemList[0].LabelString = label.LabelString;
            journal.RemList[0].UpdateTime = now;
            int updatedCount;
            CreateDAJournal().UpdateJournalRemLabel(journal, out updatedCount);
            label.UpdateTime = now;
            result.Target = label;
            return result;
        }

        /// <summary>行の内部取引区分を書き換え、更新日時を付けて返します。</summary>
        public virtual BusinessEntityResult<BEJournalInTran> ModifyInTran(BEJournalInTran inTran)
        {
            var result = new BusinessEntityResult<BEJournalInTran>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // inTran.Id identifies the row here, while BatchModifyInTran uses JournalHeaderId for
            // the whole journal.
            BEJournal journal = CreateDAJournal().SelectJournalRemAndHeader(inTran.Id, true);
            if (journal == null || journal.Header.State == JournalState.Deleted)
            {
                return SetHasBeenDeleted(result);
            }
            DateTime now = DateTime.Now;
            journal.Header.UpdateTime = now;
            journal.RemList[0].InTranType = inTran.InTranType;
            journal.RemList[0].UpdateTime = now;
            int updatedCount;
            CreateDAJournal().UpdateJournalRemInTran(journal, out updatedCount);
            inTran.UpdateTime = now;
            result.Target = inTran;
            return result;
        }

        /// <summary>伝票（JournalHeaderId）のすべての行の内部取引区分を書き換え、更新日時を付けて返します。</summary>
        public virtual BusinessEntityResult<BEJournalInTran> BatchModifyInTran(BEJournalInTran inTran)
        {
            var result = new BusinessEntityResult<BEJournalInTran>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The full journal is loaded by header ID so that every remark row receives the new
            // division in a single update.
            BEJournal journal = SelectJournal(inTran.JournalHeaderId);
            if (journal == null || journal.Header.State == JournalState.Deleted)
            {
                return SetHasBeenDeleted(result);
            }
            DateTime now = DateTime.Now;
            journal.Header.UpdateTime = now;
            foreach (BEJournalRem rem in journal.RemList)
            {
                rem.InTranType = inTran.InTranType;
                rem.UpdateTime = now;
            }
            int updatedCount;
            CreateDAJournal().UpdateJournalRemInTran(journal, out updatedCount);
            inTran.UpdateTime = now;
            result.Target = inTran;
            return result;
        }
    }
}
