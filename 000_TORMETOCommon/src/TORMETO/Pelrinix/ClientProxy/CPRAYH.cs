/*
 * Reads order form layouts by calling a new BCRAY's Find with the fixed argument "H" under
 * callerId's call context, passing the caller's condition uncopied.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 注文書の様式（RAY の種類 H）のクライアントプロキシです。
    /// </summary>
    public class CPRAYH : CPPelrinixBase
    {
        /// <summary>条件の注文書の様式を読みます。</summary>
        public virtual BusinessEntityResult<List<BERAY>> Find(string callerId, BERAYCondition condition)
        {
            return this.Invoke(callerId, () => new BCRAY().Find("H", condition));
        }
    }
}
