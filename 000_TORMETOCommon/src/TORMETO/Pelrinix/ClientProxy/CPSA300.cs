/*
 * Computes report rows: the condition is copied, then a new BCSA300 runs CalculateOutput on the
 * copy inside the inherited Invoke with the caller ID.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 在庫受払の照会のクライアントプロキシです。
    /// </summary>
    public class CPSA300 : CPPelrinixBase
    {
        /// <summary>
        /// 在庫受払の照会の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BESA300>> CalculateOutput(string callerId, BESA300Condition condition)
        {
            // Null input fails here, before Invoke; only the copy reaches the business component.
            BESA300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCSA300().CalculateOutput(target));
        }
    }
}
