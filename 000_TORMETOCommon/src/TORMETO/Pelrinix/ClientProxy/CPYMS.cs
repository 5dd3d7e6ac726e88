/*
 * Looks up direct-delivery addresses by passing the condition, without copying it, to FindYms on a
 * new BCPelrinixMaster inside the inherited Invoke with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 直送先マスター（YMS）のクライアントプロキシです。
    /// </summary>
    public class CPYMS : CPPelrinixBase
    {
        /// <summary>直送先を読みます。</summary>
        public virtual BusinessEntityResult<List<BEYMS>> Find(string callerId, BEYMSCondition condition)
        {
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindYms(condition));
        }
    }
}
