/*
 * CalculateOutput clones the shipment list condition, then hands the clone to a new BCS2400 inside
 * the inherited Invoke, along with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 出荷一覧表のクライアントプロキシです。
    /// </summary>
    public class CPS2400 : CPPelrinixBase
    {
        /// <summary>
        /// 出荷一覧表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES2400>> CalculateOutput(string callerId, BES2400Condition condition)
        {
            // A null condition fails on this Clone call, before Invoke is reached.
            BES2400Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS2400().CalculateOutput(target));
        }
    }
}
