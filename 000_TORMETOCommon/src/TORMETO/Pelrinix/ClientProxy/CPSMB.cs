using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 締日マスター（SMB）のクライアントプロキシです。
    /// </summary>
    public class CPSMB : CPPelrinixBase
    {
        /// <summary>条件に合う行を探します。</summary>
        public virtual BusinessEntityResult<List<BESMB>> Find(string callerId, BESMBCondition condition)
        {
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindSmb(condition));
        }
    }
}
