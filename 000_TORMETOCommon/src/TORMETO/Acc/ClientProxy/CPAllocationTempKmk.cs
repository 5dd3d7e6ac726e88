/*
 * Reads and writes the whole list of allocation temporary kmk through a new BCAllocationTempKmk
 * per call, using CPInProcess.Call with callerId.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [配賦仮科目] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPAllocationTempKmk
    {
        /// <summary>配賦仮科目の一覧を取得します。forUpdate ならロックします。</summary>
        public virtual BusinessEntityWithLockResult<List<BEAllocationTempKmk>> Get(string callerId, bool forUpdate)
        {
            return CPInProcess.Call(callerId, () => new BCAllocationTempKmk().Get(forUpdate));
        }

        /// <summary>配賦仮科目の一覧を書き込みます。</summary>
        public virtual BusinessEntityResult<List<BEAllocationTempKmk>> BatchModify(string callerId, List<BEAllocationTempKmk> list, bool deleteOthers)
        {
            // Unlike Get, this takes no id. The whole list and the deleteOthers flag go to the
            // component together in one call.
            return CPInProcess.Call(callerId, () => new BCAllocationTempKmk().BatchModify(list, deleteOthers));
        }
    }
}
