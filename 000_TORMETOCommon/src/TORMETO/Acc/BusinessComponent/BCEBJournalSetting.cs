/*
 * Maintains journal settings for deposits and withdrawals. It uses the same read, lock, insert,
 * update and delete flow as the bank-account settings component, plus a bulk delete. Reads open a
 * session only if needed. Each write begins a transaction, makes one DAEBJournalSetting call and
 * closes the session. A missing row on Get, or zero affected rows on update or delete, becomes an
 * error message on the result rather than an exception.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [入出金仕訳設定]のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCEBJournalSetting : BusinessComponentBase
    {
        /// <summary>条件に合う入出金仕訳設定を返します。</summary>
        public virtual BusinessEntityResult<List<BEEBJournalSetting>> Find(BEEBJournalSettingCondition condition)
        {
            var result = new BusinessEntityResult<List<BEEBJournalSetting>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAEBJournalSetting().Select(condition);
            return result;
        }

        /// <summary>ID の入出金仕訳設定を返します。withLock ならロックを取ります。</summary>
        public virtual BusinessEntityWithLockResult<BEEBJournalSetting> Get(int id, bool withLock)
        {
            var result = new BusinessEntityWithLockResult<BEEBJournalSetting>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // With withLock set, a failed TryLock ends the call before any read, so Target stays
            // null and the result carries whatever TryLock set.
            if (withLock && !AccRecordLock.TryLock(result, BEEBJournalSetting.PhysicalTableName, id, BEEBJournalSetting.MasterName))
            {
                return result;
            }
            // Id is compared with WhereQueryOperator.Equal; null from FirstOrDefault means the row
            // no longer exists.
            result.Target = new DAEBJournalSetting().Select(new BEEBJournalSettingCondition { Id = id, IdOperator = WhereQueryOperator.Equal }).FirstOrDefault();
            if (result.Target == null)
            {
                result.SetErrorInfo(null, BEEBJournalSetting.MasterName + "が見つかりません。ほかの利用者が削除した可能性があります。");
            }
            return result;
        }

        /// <summary>入出金仕訳設定を登録します。</summary>
        public virtual BusinessEntityResult<BEEBJournalSetting> Create(BEEBJournalSetting journalSetting)
        {
            var result = new BusinessEntityResult<BEEBJournalSetting>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            result.Target = new DAEBJournalSetting().Insert(journalSetting);
            CloseSession();
            return result;
        }

        /// <summary>入出金仕訳設定を変更します。ほかの利用者が先に変更していればエラーです。</summary>
        public virtual BusinessEntityResult<BEEBJournalSetting> Modify(BEEBJournalSetting journalSetting)
        {
            var result = new BusinessEntityResult<BEEBJournalSetting>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            int updatedCount;
            // An updatedCount of 0 signals that the row was changed or deleted since it was read;
            // Target still holds Update's return value.
            result.Target = new DAEBJournalSetting().Update(journalSetting, out updatedCount);
            if (updatedCount == 0)
            {
                result.SetErrorInfo(null, BEEBJournalSetting.MasterName + "はほかの利用者が変更または削除しています。");
            }
            CloseSession();
            return result;
        }

        /// <summary>入出金仕訳設定を削除します。</summary>
        public virtual BusinessResult Erase(BEEBJournalSetting journalSetting)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            // A Delete count of 0 is reported the same way as a lost update.
            if (new DAEBJournalSetting().Delete(journalSetting) == 0)
            {
                result.SetErrorInfo(null, BEEBJournalSetting.MasterName + "はほかの利用者が変更または削除しています。");
            }
            CloseSession();
            return result;
        }

        /// <summary>入出金仕訳設定をすべて削除します。</summary>
        public virtual BusinessIntResult BatchErase()
        {
            var result = new BusinessIntResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            // Delete is called without a condition, and the count it returns becomes
            // BusinessValue; unlike Erase, a count of 0 is not treated as an error.
            result.BusinessValue = new DAEBJournalSetting().Delete();
            CloseSession();
            return result;
        }
    }
}
