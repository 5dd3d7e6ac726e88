/*
 * CPH1500 reads customer master rows through BCH6200.FindTms, the same component class that CPDNO
 * uses, inside a lambda that runs under the base class Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 得意先マスター（精算先の情報）のクライアントプロキシです。
    /// </summary>
    public class CPH1500 : CPPelrinixBase
    {
        /// <summary>得意先を読みます。</summary>
        public virtual BusinessEntityResult<List<BEMasterTms>> Find(string callerId, BEMasterTmsCondition condition)
        {
            // condition is passed without Clone, so the component sees the caller's own object.
            return this.Invoke(callerId, () => new BCH6200().FindTms(condition));
        }
    }
}
