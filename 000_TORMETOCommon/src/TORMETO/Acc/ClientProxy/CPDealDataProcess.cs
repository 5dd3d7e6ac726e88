/*
 * Transfers received deal journals into input slips through a single in-process call to
 * BCDealDataProcess. The callerId context is set for that call only.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [取引データの仕訳転送] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPDealDataProcess
    {
        /// <summary>仕訳を伝票にして登録し、取引データを転送済みにします。</summary>
        public virtual BusinessEntityResult<List<BEInputSlip>> Transfer(string callerId, List<BEDealReceivedJournal> transferList, Dictionary<int, IntDate> createSlipDateDictionary, IntDate designatedDay)
        {
            // The slip-date dictionary and designatedDay are handed over unchanged, and their use
            // is decided by the component.
            return CPInProcess.Call(callerId, () => new BCDealDataProcess().Transfer(transferList, createSlipDateDictionary, designatedDay));
        }
    }
}
