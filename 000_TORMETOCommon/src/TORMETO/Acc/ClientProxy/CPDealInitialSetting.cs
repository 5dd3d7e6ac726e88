/*
 * Reads the deal journal initial settings by calling Find on a new BCDealInitialSetting inside
 * CPInProcess.Call. The method takes no condition beyond callerId.
 */
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [取引仕訳の初期設定] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPDealInitialSetting
    {
        /// <summary>取引仕訳の初期設定を返します。</summary>
        public virtual BusinessEntityResult<BEDealInitialSetting> Find(string callerId)
        {
            return CPInProcess.Call(callerId, () => new BCDealInitialSetting().Find());
        }
    }
}
