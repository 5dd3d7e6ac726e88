/*
 * CPDNO reads the last-slip-number rows by handing condition to BCH6200.FindDenpyoNo inside a
 * lambda that runs under the base class Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 伝票番号（最終番号）のクライアントプロキシです。
    /// </summary>
    public class CPDNO : CPPelrinixBase
    {
        /// <summary>伝票の最終番号を読みます。</summary>
        public virtual BusinessEntityResult<List<BEDNO>> Find(string callerId, BEDNOCondition condition)
        {
            // No Clone is taken here, so the lambda holds a reference to the caller's own
            // condition object.
            return this.Invoke(callerId, () => new BCH6200().FindDenpyoNo(condition));
        }
    }
}
