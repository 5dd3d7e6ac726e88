/*
 * CPH4D00 runs BCH4D00.CalculateOutput under the base class Invoke and, unlike the other report
 * proxies, returns a single BEH4D00CL rather than a list.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上行列表のクライアントプロキシです。
    /// </summary>
    public class CPH4D00 : CPPelrinixBase
    {
        /// <summary>
        /// 行列表の列と行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<BEH4D00CL> CalculateOutput(string callerId, BEH4D00Condition condition)
        {
            // The lambda captures target, the value Clone returned, not the caller's condition
            // variable.
            BEH4D00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCH4D00().CalculateOutput(target));
        }
    }
}
