using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [定型仕訳] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPAuto
    {
        /// <summary>条件に合う定型仕訳を返します。</summary>
        public virtual BusinessEntityResult<List<BEAuto>> Find(string callerId, BEAutoCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCAuto().Find(condition));
        }
    }
}
