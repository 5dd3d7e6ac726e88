/*
 * Client proxy for the sales book. CalculateOutput clones the condition and returns one BEH7600CL,
 * not a list, computed by a new BCH7600 inside the base Invoke's call context.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 売上帳のクライアントプロキシです。
    /// </summary>
    public class CPH7600 : CPPelrinixBase
    {
        /// <summary>
        /// 仕入帳の行を計算します。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<BEH7600CL> CalculateOutput(string callerId, BEH7600Condition condition)
        {
            // The copy is made before Invoke sets the context, and only the copy reaches the
            // business component.
            BEH7600Condition target = (BEH7600Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCH7600().CalculateOutput(target));
        }
    }
}
