/*
 * CPC4300 computes the customer-by-supplier sales and purchase rows by calling
 * BCC4300.CalculateOutput inside a lambda that it passes, with callerId, to the base class Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 得意先別仕入先別売上仕入集計表のクライアントプロキシです。
    /// </summary>
    public class CPC4300 : CPPelrinixBase
    {
        /// <summary>
        /// 表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEC4300>> CalculateOutput(string callerId, BEC4300Condition condition)
        {
            // The lambda captures target, the value Clone returned, not the caller's condition
            // variable; BCC4300 is built only when Invoke runs the lambda.
            BEC4300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCC4300().CalculateOutput(target));
        }
    }
}
