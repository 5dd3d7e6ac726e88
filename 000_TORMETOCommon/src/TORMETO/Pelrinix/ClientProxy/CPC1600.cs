/*
 * Finds departments by passing the caller's condition, without copying it, to
 * BCPelrinixMaster.FindBumon inside the base Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 部門マスターのクライアントプロキシです。
    /// </summary>
    public class CPC1600 : CPPelrinixBase
    {
        /// <summary>条件に合う部門を探します。</summary>
        public virtual BusinessEntityResult<List<BEMasterBumon>> Find(string callerId, BEMasterBumonCondition condition)
        {
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindBumon(condition));
        }
    }
}
