/*
 * CPH4B00 computes the sales summary rows by calling BCH4B00.CalculateOutput inside a lambda that
 * runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上集計表のクライアントプロキシです。
    /// </summary>
    public class CPH4B00 : CPPelrinixBase
    {
        /// <summary>
        /// 集計表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH4B00>> CalculateOutput(string callerId, BEH4B00Condition condition)
        {
            // No cast is needed, so Clone here is declared to return a type assignable to
            // BEH4B00Condition; the lambda captures target.
            BEH4B00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH4B00().CalculateOutput(target));
        }
    }
}
