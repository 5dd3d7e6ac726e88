/*
 * CalculateOutput clones the label condition and runs a new BCS5300 on the clone through the
 * inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 宛名ラベル（仕入先）のクライアントプロキシです。
    /// </summary>
    public class CPS5300 : CPPelrinixBase
    {
        /// <summary>
        /// ラベルに出す仕入先を選びます。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES5300>> CalculateOutput(string callerId, BES5300Condition condition)
        {
            // Only this clone reaches the component; the caller's condition is not handed over.
            BES5300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS5300().CalculateOutput(target));
        }
    }
}
