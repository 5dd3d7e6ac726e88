/*
 * Treats only KomokuID.Syohin as a quantity-bearing product item, unless a report's condition
 * subclass overrides the check.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    public abstract partial class BEPelrinixConditionBase
    {
        /// <summary>項目が商品（数量を持つ項目）なら true。帳票ごとの条件が商品の項目を決めます（既定は商品だけ）。</summary>
        public virtual bool CheckSyohin(KomokuID key)
        {
            return key == KomokuID.Syohin;
        }
    }
}
