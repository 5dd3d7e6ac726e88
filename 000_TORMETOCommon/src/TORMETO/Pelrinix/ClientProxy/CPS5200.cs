/*
 * CalculateOutput passes a CloneBySerializer result of the supplier settlement condition to a new
 * BCS5200, which runs through the inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入先精算一覧表のクライアントプロキシです。
    /// </summary>
    public class CPS5200 : CPPelrinixBase
    {
        /// <summary>
        /// 仕入先精算一覧表の行を作ります。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES5200>> CalculateOutput(string callerId, BES5200Condition condition)
        {
            // The result is cast back to BES5200Condition, and a null condition throws here,
            // before Invoke.
            BES5200Condition target = (BES5200Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCS5200().CalculateOutput(target));
        }
    }
}
