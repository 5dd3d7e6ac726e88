/*
 * CPC4200 computes the transaction summary rows by calling BCC4200.CalculateOutput inside a lambda
 * that it passes, with callerId, to the base class Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 取引集計表のクライアントプロキシです。
    /// </summary>
    public class CPC4200 : CPPelrinixBase
    {
        /// <summary>
        /// 集計表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEC4200>> CalculateOutput(string callerId, BEC4200Condition condition)
        {
            // The lambda captures target, the value Clone returned, not the caller's condition
            // variable; BCC4200 is built only when Invoke runs the lambda.
            BEC4200Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCC4200().CalculateOutput(target));
        }
    }
}
