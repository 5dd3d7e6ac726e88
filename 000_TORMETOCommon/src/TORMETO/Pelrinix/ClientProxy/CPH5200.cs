/*
 * CPH5200 builds the billing list rows by calling BCH5200.CalculateOutput inside a lambda that
 * runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 請求一覧表のクライアントプロキシです。
    /// </summary>
    public class CPH5200 : CPPelrinixBase
    {
        /// <summary>
        /// 請求一覧表の行を作ります。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH5200>> CalculateOutput(string callerId, BEH5200Condition condition)
        {
            // This proxy uses CloneBySerializer instead of Clone; the cast throws
            // InvalidCastException if that call returns another type.
            BEH5200Condition target = (BEH5200Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCH5200().CalculateOutput(target));
        }
    }
}
