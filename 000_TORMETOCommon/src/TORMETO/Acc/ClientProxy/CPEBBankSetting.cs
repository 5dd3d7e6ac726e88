/*
 * Provides find, get, create, modify and erase for deposit and withdrawal account settings. Each
 * one is forwarded to a new BCEBBankSetting inside CPInProcess.Call, so the callerId context lasts
 * only for that call.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [入出金口座設定] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPEBBankSetting
    {
        /// <summary>条件に合う入出金口座設定を取得します。</summary>
        public virtual BusinessEntityResult<List<BEEBBankSetting>> Find(string callerId, BEEBBankSettingCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCEBBankSetting().Find(condition));
        }

        /// <summary>ID の入出金口座設定を取得します（withLock ならロックも取ります）。</summary>
        public virtual BusinessEntityWithLockResult<BEEBBankSetting> Get(string callerId, int id, bool withLock)
        {
            // The with-lock result type is returned whether withLock is true or false. The flag
            // only goes to the component, which alone decides what lock is taken.
            return CPInProcess.Call(callerId, () => new BCEBBankSetting().Get(id, withLock));
        }

        /// <summary>入出金口座設定を登録します。</summary>
        public virtual BusinessEntityResult<BEEBBankSetting> Create(string callerId, BEEBBankSetting entity)
        {
            return CPInProcess.Call(callerId, () => new BCEBBankSetting().Create(entity));
        }

        /// <summary>入出金口座設定を変更します。</summary>
        public virtual BusinessEntityResult<BEEBBankSetting> Modify(string callerId, BEEBBankSetting entity)
        {
            // No lock or version check happens in this proxy; the entity goes straight to the
            // component.
            return CPInProcess.Call(callerId, () => new BCEBBankSetting().Modify(entity));
        }

        /// <summary>入出金口座設定を削除します。</summary>
        public virtual BusinessResult Erase(string callerId, BEEBBankSetting entity)
        {
            // Erase returns only a BusinessResult with no entity, unlike Create and Modify.
            return CPInProcess.Call(callerId, () => new BCEBBankSetting().Erase(entity));
        }
    }
}
