/*
 * CPH5400 computes the collection schedule rows by calling BCH5400.CalculateOutput inside a lambda
 * that runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 回収予定表のクライアントプロキシです。
    /// </summary>
    public class CPH5400 : CPPelrinixBase
    {
        /// <summary>
        /// 回収予定を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH5400>> CalculateOutput(string callerId, BEH5400Condition condition)
        {
            // This proxy uses CloneBySerializer instead of Clone; the cast throws
            // InvalidCastException if that call returns another type.
            BEH5400Condition target = (BEH5400Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCH5400().CalculateOutput(target));
        }
    }
}
