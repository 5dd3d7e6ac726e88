/*
 * CPH2400 computes the estimate list rows by calling BCH2400.CalculateOutput inside a lambda that
 * runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 見積一覧表のクライアントプロキシです。
    /// </summary>
    public class CPH2400 : CPPelrinixBase
    {
        /// <summary>
        /// 一覧表の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH2400>> CalculateOutput(string callerId, BEH2400Condition condition)
        {
            // The cast throws InvalidCastException if Clone returns a type other than
            // BEH2400Condition; only its result reaches the component.
            BEH2400Condition target = (BEH2400Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCH2400().CalculateOutput(target));
        }
    }
}
