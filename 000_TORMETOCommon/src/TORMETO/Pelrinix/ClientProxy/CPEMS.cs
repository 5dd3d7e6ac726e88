/*
 * CPEMS finds rows of the EMS category master by passing condition to BCPelrinixMaster.FindEms
 * inside a lambda that runs under the base class Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 区分マスター（EMS）のクライアントプロキシです。
    /// </summary>
    public class CPEMS : CPPelrinixBase
    {
        /// <summary>条件に合う行を探します。</summary>
        public virtual BusinessEntityResult<List<BEEMS>> Find(string callerId, BEEMSCondition condition)
        {
            // condition is not cloned, so the lambda holds a reference to the caller's own object.
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindEms(condition));
        }
    }
}
