/*
 * Reads slip detail rows: the cloned condition is cast to BEZ4A00Condition, and a fresh BCZ4A00
 * computes the rows inside the inherited Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 仕入・売上伝票チェックリストのクライアントプロキシです。
    /// </summary>
    public class CPZ4A00 : CPPelrinixBase
    {
        /// <summary>
        /// 同時入力伝票の明細を読みます。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEZ4A00>> CalculateOutput(string callerId, BEZ4A00Condition condition)
        {
            // A null condition throws here before Invoke; the business component gets only the
            // copy.
            BEZ4A00Condition target = (BEZ4A00Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCZ4A00().CalculateOutput(target));
        }
    }
}
