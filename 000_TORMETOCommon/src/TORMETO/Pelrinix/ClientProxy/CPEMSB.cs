using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 部門マスター（EMSB）のクライアントプロキシです。
    /// </summary>
    public class CPEMSB : CPPelrinixBase
    {
        /// <summary>条件に合う行を探します。</summary>
        public virtual BusinessEntityResult<List<BEEMSB>> Find(string callerId, BEEMSBCondition condition)
        {
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindEmsb(condition));
        }
    }
}
