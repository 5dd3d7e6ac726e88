using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 締日マスターのクライアントプロキシです。
    /// </summary>
    public class CPSMB : CPPelrinixBase
    {
        /// <summary>業務と締日が等しい締日を探します。</summary>
        public virtual BusinessEntityResult<List<BESMB>> Find(string callerId, BESMBCondition condition)
        {
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindSmb(condition.smb_sys, condition.smb_smb));
        }
    }
}
