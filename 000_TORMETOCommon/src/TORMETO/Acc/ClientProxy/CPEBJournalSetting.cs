/*
 * Provides find, get, create, modify, erase and a whole-table erase for deposit and withdrawal
 * journal settings. Every method creates a new BCEBJournalSetting and runs it inside
 * CPInProcess.Call. That helper sets the callerId context before the call and frees it afterwards,
 * even when an exception is thrown.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [入出金仕訳設定] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPEBJournalSetting
    {
        /// <summary>条件に合う入出金仕訳設定を取得します。</summary>
        public virtual BusinessEntityResult<List<BEEBJournalSetting>> Find(string callerId, BEEBJournalSettingCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCEBJournalSetting().Find(condition));
        }

        /// <summary>ID の入出金仕訳設定を取得します（withLock ならロックも取ります）。</summary>
        public virtual BusinessEntityWithLockResult<BEEBJournalSetting> Get(string callerId, int id, bool withLock)
        {
            // The with-lock result type is returned whether withLock is true or false, and the
            // flag only goes to the component.
            return CPInProcess.Call(callerId, () => new BCEBJournalSetting().Get(id, withLock));
        }

        /// <summary>入出金仕訳設定を登録します。</summary>
        public virtual BusinessEntityResult<BEEBJournalSetting> Create(string callerId, BEEBJournalSetting entity)
        {
            return CPInProcess.Call(callerId, () => new BCEBJournalSetting().Create(entity));
        }

        /// <summary>入出金仕訳設定を変更します。</summary>
        public virtual BusinessEntityResult<BEEBJournalSetting> Modify(string callerId, BEEBJournalSetting entity)
        {
            // No lock or version check happens in this proxy; the entity goes straight to the
            // component.
            return CPInProcess.Call(callerId, () => new BCEBJournalSetting().Modify(entity));
        }

        /// <summary>入出金仕訳設定を削除します。</summary>
        public virtual BusinessResult Erase(string callerId, BEEBJournalSetting entity)
        {
            return CPInProcess.Call(callerId, () => new BCEBJournalSetting().Erase(entity));
        }

        /// <summary>入出金仕訳設定をすべて削除します。</summary>
        public virtual BusinessIntResult BatchErase(string callerId)
        {
            // Takes no condition, and the int result comes straight from the component's
            // BatchErase.
            return CPInProcess.Call(callerId, () => new BCEBJournalSetting().BatchErase());
        }
    }
}
