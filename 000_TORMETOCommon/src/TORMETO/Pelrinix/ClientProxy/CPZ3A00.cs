/*
 * Reads slip detail rows: the cloned condition is cast to BEZ3A00Condition, and a fresh BCZ3A00
 * computes the rows inside the inherited Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 受注・発注伝票チェックリストのクライアントプロキシです。
    /// </summary>
    public class CPZ3A00 : CPPelrinixBase
    {
        /// <summary>
        /// 受注・発注の同時入力伝票の明細を読みます。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEZ3A00>> CalculateOutput(string callerId, BEZ3A00Condition condition)
        {
            // A null condition throws here before Invoke; the business component gets only the
            // copy.
            BEZ3A00Condition target = (BEZ3A00Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCZ3A00().CalculateOutput(target));
        }
    }
}
