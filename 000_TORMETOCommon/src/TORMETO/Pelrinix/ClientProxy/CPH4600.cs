/*
 * CPH4600 picks the waybill addresses as BEInvoice rows by calling BCH4600.FindInvoice inside a
 * lambda that runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 送り状発行のクライアントプロキシです。
    /// </summary>
    public class CPH4600 : CPPelrinixBase
    {
        /// <summary>
        /// 送り状にする宛先を選びます。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEInvoice>> FindInvoice(string callerId, BEH4600Condition condition)
        {
            // No cast is needed, so Clone here is declared to return a type assignable to
            // BEH4600Condition; the lambda captures target.
            BEH4600Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH4600().FindInvoice(target));
        }
    }
}
