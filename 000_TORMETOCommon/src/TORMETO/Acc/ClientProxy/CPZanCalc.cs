/*
 * Balance-calculation proxy. Calculate passes the condition to a new BCZanCalc, runs it under
 * CPInProcess.Call with the caller id, and returns the list as the component built it.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [残高計算] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPZanCalc
    {
        /// <summary>条件の残高の一覧を求めます。</summary>
        public virtual BusinessEntityResult<List<BEZanCalc>> Calculate(string callerId, BEZanCalcCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCZanCalc().Calculate(condition));
        }
    }
}
