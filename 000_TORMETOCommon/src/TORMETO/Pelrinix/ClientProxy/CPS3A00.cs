/*
 * CalculateOutput clones the product material stock condition and runs a new BCS3A00 on the clone
 * through the inherited Invoke with the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 製品別資材の在庫照会のクライアントプロキシです。
    /// </summary>
    public class CPS3A00 : CPPelrinixBase
    {
        /// <summary>
        /// 製品別資材の在庫照会の行（製品の部品展開の資材ごと）を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES3A00>> CalculateOutput(string callerId, BES3A00Condition condition)
        {
            // The cast back throws InvalidCastException if Clone yields another type.
            BES3A00Condition target = (BES3A00Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCS3A00().CalculateOutput(target));
        }
    }
}
