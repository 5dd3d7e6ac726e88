/*
 * Reads invoice slip layouts by calling a new BCRAY's Find with the fixed argument "O" under
 * callerId's call context, passing the caller's condition uncopied.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 送り状の様式（RAY の種類 O）のクライアントプロキシです。
    /// </summary>
    public class CPRAYO : CPPelrinixBase
    {
        /// <summary>条件の送り状の様式を読みます。</summary>
        public virtual BusinessEntityResult<List<BERAY>> Find(string callerId, BERAYCondition condition)
        {
            return this.Invoke(callerId, () => new BCRAY().Find("O", condition));
        }
    }
}
