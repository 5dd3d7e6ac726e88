/*
 * Computes report rows for a caller by copying the condition and having a fresh BCS7900 run
 * CalculateOutput inside the inherited Invoke, together with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕訳集計表のクライアントプロキシです。
    /// </summary>
    public class CPS7900 : CPPelrinixBase
    {
        /// <summary>
        /// 仕訳集計表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES7900CL>> CalculateOutput(string callerId, BES7900Condition condition)
        {
            // A null condition throws here, before Invoke runs; only the copy reaches the business
            // component.
            BES7900Condition target = (BES7900Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCS7900().CalculateOutput(target));
        }
    }
}
