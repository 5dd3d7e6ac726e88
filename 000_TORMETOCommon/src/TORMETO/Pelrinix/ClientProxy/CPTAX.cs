/*
 * Looks up tax rates by passing the condition, without copying it, to Find on a new BCTAX inside
 * the inherited Invoke with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 税率マスターのクライアントプロキシです。
    /// </summary>
    public class CPTAX : CPPelrinixBase
    {
        /// <summary>税率を読みます。</summary>
        public virtual BusinessEntityResult<List<BETAX>> Find(string callerId, BETAXCondition condition)
        {
            return this.Invoke(callerId, () => new BCTAX().Find(condition));
        }
    }
}
