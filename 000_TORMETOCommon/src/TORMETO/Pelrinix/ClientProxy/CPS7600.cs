/*
 * CalculateOutput clones the purchase book condition and runs a new BCS7600 on it through the
 * inherited Invoke, returning a single BES7600CL.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入帳・購買帳のクライアントプロキシです。
    /// </summary>
    public class CPS7600 : CPPelrinixBase
    {
        /// <summary>
        /// 仕入帳の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<BES7600CL> CalculateOutput(string callerId, BES7600Condition condition)
        {
            // Clone's result is cast back, so any other runtime type throws here.
            BES7600Condition target = (BES7600Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCS7600().CalculateOutput(target));
        }
    }
}
