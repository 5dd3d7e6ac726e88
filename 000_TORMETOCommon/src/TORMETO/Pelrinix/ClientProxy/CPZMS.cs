/*
 * Looks up stock master rows by passing the condition, without copying it, to FindZms on a new
 * BCPelrinixMaster inside the inherited Invoke with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 在庫マスター（ZMS）のクライアントプロキシです。
    /// </summary>
    public class CPZMS : CPPelrinixBase
    {
        /// <summary>条件に合う行を探します。</summary>
        public virtual BusinessEntityResult<List<BEZMS>> Find(string callerId, BEZMSCondition condition)
        {
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindZms(condition));
        }
    }
}
