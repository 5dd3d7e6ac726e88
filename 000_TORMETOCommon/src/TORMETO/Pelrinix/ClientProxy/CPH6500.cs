/*
 * Client proxy for the due-date detail of notes and recorded receivables. CalculateOutput clones
 * and casts the condition, then runs a new BCH6500's CalculateOutput inside the base Invoke's call
 * context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 受取手形・電子記録債権の期日別明細表のクライアントプロキシです。
    /// </summary>
    public class CPH6500 : CPPelrinixBase
    {
        /// <summary>
        /// 明細表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH6500>> CalculateOutput(string callerId, BEH6500Condition condition)
        {
            // The copy is made before Invoke sets the context, and only the copy reaches the
            // business component.
            BEH6500Condition target = (BEH6500Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCH6500().CalculateOutput(target));
        }
    }
}
