/*
 * Client proxy for the billing balance list. CalculateOutput copies the condition with
 * CloneBySerializer, then runs a new BCH5500's CalculateOutput through the base Invoke, inside the
 * caller's call context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 請求残高一覧表のクライアントプロキシです。
    /// </summary>
    public class CPH5500 : CPPelrinixBase
    {
        /// <summary>
        /// 得意先の請求残高を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH5500>> CalculateOutput(string callerId, BEH5500Condition condition)
        {
            // The copy is taken before Invoke sets the call context, so a failure here throws
            // before any context is set or freed.
            BEH5500Condition target = (BEH5500Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCH5500().CalculateOutput(target));
        }
    }
}
