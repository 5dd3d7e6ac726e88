/*
 * Registers a batch of input slips one at a time through BCJournal.Create and collects each
 * per-slip result in input order. With isTransactionWhole, the session opens a transaction, and
 * the first failure rolls it back and returns at once. Without it, a failure is recorded and the
 * loop goes on with the next slip, so earlier and later slips stay registered. The optional
 * exclusive record is released only when no error was recorded.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// 伝票の一括起票（データ受入などで作った伝票をまとめて登録）のビジネス コンポーネントです。登録は [仕訳]（BCJournal）がします。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCJournalProcess : BusinessComponentBase
    {
        /// <summary>
        /// 伝票をまとめて登録します。<paramref name="isTransactionWhole"/> なら１つのトランザクションで登録し、１件でも失敗したらすべて取り消します
        /// （でなければ登録できた伝票は残ります）。成功したら <paramref name="exclusiveRecord"/>（あれば）のロックを解きます。
        /// </summary>
        /// <param name="inputSlipList">登録する伝票</param>
        /// <param name="exclusiveRecord">登録の後に解くロック（なければ null）</param>
        /// <param name="isTransactionWhole">すべてを１つのトランザクションで登録するか</param>
        /// <param name="changeJournalNumber">伝票番号を振り直すか</param>
        public virtual BEInputSlipResultList BatchCreateTransactionWhole(List<BEInputSlip> inputSlipList, BEExclusiveRecord exclusiveRecord, bool isTransactionWhole, bool changeJournalNumber)
        {
            var result = new BEInputSlipResultList();
            OpenDataSession(SessionBehavior.OpenIfNot, isTransactionWhole ? TransactionBehavior.Begin : TransactionBehavior.None);
            BPContext context = CallContextAccessor.GetBPContext();

            var bcJournal = new BCJournal();
            foreach (BEInputSlip inputSlip in inputSlipList)
            {
                // The renumbering flag is set on each slip before Create, overwriting whatever the
                // slip carried.
                inputSlip.ChangeJournalNumber = changeJournalNumber;
                BusinessEntityResult<BEInputSlip> created = bcJournal.Create(inputSlip);
                // Failed results are added too, so Target has one entry per slip attempted, ending
                // with the failing slip in whole-transaction mode.
                result.Target.Add(created);
                if (created.Status == BusinessStatus.Error)
                {
                    result.SetErrorInfo(created.ErrorCode, created.ErrorMessage);
                    if (isTransactionWhole)
                    {
                        // The rollback is only attempted when the context reports an open
                        // transaction.
                        if (context.IsInTransaction)
                        {
                            context.RollbackTransaction();
                        }
                        // Returning here skips the unlock below, so the exclusive record stays
                        // locked after a whole-transaction failure.
                        return result;
                    }
                }
            }

            // In per-slip mode a single failure also leaves the result in Error, so the lock is
            // kept even though the other slips were saved.
            if (exclusiveRecord != null && result.Status != BusinessStatus.Error)
            {
                BusinessResult unlocked = new BCExclusiveRecord().Unlock(exclusiveRecord);
                if (unlocked.Status == BusinessStatus.Error)
                {
                    result.SetErrorInfo(unlocked.ErrorCode, unlocked.ErrorMessage);
                }
            }
            CloseSession();
            return result;
        }
    }
}
