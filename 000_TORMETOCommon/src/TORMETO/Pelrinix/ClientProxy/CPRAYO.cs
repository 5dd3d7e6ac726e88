using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 自由書式（RAY）のクライアントプロキシです。
    /// </summary>
    public class CPRAYO : CPPelrinixBase
    {
        /// <summary>自由書式を読みます。</summary>
        public virtual BusinessEntityResult<List<BERAY>> Find(string callerId, BERAYCondition condition)
        {
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindRay(condition));
        }
    }
}
