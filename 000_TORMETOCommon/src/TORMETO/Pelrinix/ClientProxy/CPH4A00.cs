/*
 * CPH4A00 computes the sales detail rows by calling BCH4A00.CalculateOutput inside a lambda that
 * runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上明細表のクライアントプロキシです。
    /// </summary>
    public class CPH4A00 : CPPelrinixBase
    {
        /// <summary>
        /// 明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH4A00>> CalculateOutput(string callerId, BEH4A00Condition condition)
        {
            // The cast throws InvalidCastException if Clone returns a type other than
            // BEH4A00Condition; only its result reaches the component.
            BEH4A00Condition target = (BEH4A00Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCH4A00().CalculateOutput(target));
        }
    }
}
