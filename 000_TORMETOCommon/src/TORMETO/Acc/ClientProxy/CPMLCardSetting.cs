/*
 * Finds credit card settings by calling FindCard on a new BCMLSetting inside CPInProcess.Call. The
 * bank setting proxy uses the same component through FindBank.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [MoneyLookクレジットカード設定] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPMLCardSetting
    {
        /// <summary>条件に合うMoneyLookクレジットカード設定を取得します。</summary>
        public virtual BusinessEntityResult<List<BEMLCardSetting>> Find(string callerId, BEMLCardSettingCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCMLSetting().FindCard(condition));
        }
    }
}
