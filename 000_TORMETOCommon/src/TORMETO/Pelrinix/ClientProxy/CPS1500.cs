/*
 * Finds suppliers by passing the caller's condition, uncopied, to a new BCPelrinixMaster's FindRms
 * inside the base Invoke's call context. It also inherits the base load and save of saved
 * conditions.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入先マスターのクライアントプロキシです。
    /// </summary>
    public class CPS1500 : CPPelrinixBase
    {
        /// <summary>条件に合う仕入先を探します。</summary>
        public virtual BusinessEntityResult<List<BEMasterRms>> Find(string callerId, BEMasterRmsCondition condition)
        {
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindRms(condition));
        }
    }
}
