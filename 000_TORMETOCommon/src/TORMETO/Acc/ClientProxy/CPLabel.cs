/*
 * Finds labels by passing the condition to a new BCLabel inside CPInProcess.Call. Unlike the
 * three-argument Find in CPLabel.Async.cs, it passes no lock flag.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [ラベル] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPLabel
    {
        /// <summary>条件に合うラベルを返します。</summary>
        public virtual BusinessEntityResult<List<BELabel>> Find(string callerId, BELabelCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCLabel().Find(condition));
        }
    }
}
