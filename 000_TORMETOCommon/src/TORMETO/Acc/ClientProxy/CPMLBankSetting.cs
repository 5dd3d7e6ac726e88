/*
 * Finds bank account settings by calling FindBank on a new BCMLSetting inside CPInProcess.Call.
 * The card setting proxy uses the same component through FindCard.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [MoneyLook銀行口座設定] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPMLBankSetting
    {
        /// <summary>条件に合うMoneyLook銀行口座設定を取得します。</summary>
        public virtual BusinessEntityResult<List<BEMLBankSetting>> Find(string callerId, BEMLBankSettingCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCMLSetting().FindBank(condition));
        }
    }
}
