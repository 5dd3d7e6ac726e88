/*
 * Single-table maintenance of bank-account settings for deposits and withdrawals. Find and Get
 * read through a new DAEBBankSetting. Create, Modify and Erase each begin a transaction, make one
 * data-access call and then close the session. Get may take a record lock first and treats a
 * missing row as an error. Modify and Erase treat zero affected rows as a change or deletion by
 * someone else. Errors are reported in the result object instead of being thrown.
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
    /// [入出金口座設定]のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCEBBankSetting : BusinessComponentBase
    {
        /// <summary>条件に合う入出金口座設定を返します。</summary>
        public virtual BusinessEntityResult<List<BEEBBankSetting>> Find(BEEBBankSettingCondition condition)
        {
            var result = new BusinessEntityResult<List<BEEBBankSetting>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAEBBankSetting().Select(condition);
            return result;
        }

        /// <summary>ID の入出金口座設定を返します。withLock ならロックを取ります。</summary>
        public virtual BusinessEntityWithLockResult<BEEBBankSetting> Get(int id, bool withLock)
        {
            var result = new BusinessEntityWithLockResult<BEEBBankSetting>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // The lock is taken before the row is read. When TryLock fails, the method returns at
            // once with no Target, leaving the result as TryLock filled it.
            if (withLock && !AccRecordLock.TryLock(result, BEEBBankSetting.PhysicalTableName, id, BEEBBankSetting.MasterName))
            {
                return result;
            }
            // The condition matches Id with an equality operator and the first row is taken;
            // FirstOrDefault yields null when nothing matches.
            result.Target = new DAEBBankSetting().Select(new BEEBBankSettingCondition { Id = id, IdOperator = WhereQueryOperator.Equal }).FirstOrDefault();
            if (result.Target == null)
            {
                result.SetErrorInfo(null, BEEBBankSetting.MasterName + "が見つかりません。ほかの利用者が削除した可能性があります。");
            }
            return result;
        }

        /// <summary>入出金口座設定を登録します。</summary>
        public virtual BusinessEntityResult<BEEBBankSetting> Create(BEEBBankSetting bankSetting)
        {
            var result = new BusinessEntityResult<BEEBBankSetting>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            result.Target = new DAEBBankSetting().Insert(bankSetting);
            CloseSession();
            return result;
        }

        /// <summary>入出金口座設定を変更します。ほかの利用者が先に変更していればエラーです。</summary>
        public virtual BusinessEntityResult<BEEBBankSetting> Modify(BEEBBankSetting bankSetting)
        {
            var result = new BusinessEntityResult<BEEBBankSetting>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            int updatedCount;
            // Target is set from Update even when updatedCount is 0, so callers must check the
            // status, not just Target.
            result.Target = new DAEBBankSetting().Update(bankSetting, out updatedCount);
            if (updatedCount == 0)
            {
                result.SetErrorInfo(null, BEEBBankSetting.MasterName + "はほかの利用者が変更または削除しています。");
            }
            CloseSession();
            return result;
        }

        /// <summary>入出金口座設定を削除します。</summary>
        public virtual BusinessResult Erase(BEEBBankSetting bankSetting)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            // Delete returns the number of rows removed; 0 means the row was already changed or
            // gone.
            if (new DAEBBankSetting().Delete(bankSetting) == 0)
            {
                result.SetErrorInfo(null, BEEBBankSetting.MasterName + "はほかの利用者が変更または削除しています。");
            }
            CloseSession();
            return result;
        }
    }
}
