/*
 * Passes the condition straight to FindSms on a new BCPelrinixMaster inside the inherited Invoke;
 * unlike the report proxies, it does not copy the condition first.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 商品マスター（SMS）のクライアントプロキシです。
    /// </summary>
    public class CPSMS : CPPelrinixBase
    {
        /// <summary>条件に合う行を探します。</summary>
        public virtual BusinessEntityResult<List<BESMS>> Find(string callerId, BESMSCondition condition)
        {
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindSms(condition));
        }
    }
}
