/*
 * CPEMST finds rows of the staff master by passing condition to BCPelrinixMaster.FindEmst inside a
 * lambda that runs under the base class Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 担当者マスター（EMST）のクライアントプロキシです。
    /// </summary>
    public class CPEMST : CPPelrinixBase
    {
        /// <summary>条件に合う行を探します。</summary>
        public virtual BusinessEntityResult<List<BEEMST>> Find(string callerId, BEEMSTCondition condition)
        {
            // condition is not cloned, so the lambda holds a reference to the caller's own object.
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindEmst(condition));
        }
    }
}
