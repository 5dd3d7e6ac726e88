/*
 * Decides the product layout from Key2: true when Key2 is the product key, Lot, LotNo,
 * LotYukoKigen or ExpireDate, and false for any other item.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    public abstract partial class BEPelrinixConditionBase
    {
        /// <summary>商品の並び（キー２が商品・ロット）で出すなら true（取引先の並びなら false）</summary>
        public virtual bool InjiTypeSyohin
        {
            get { return this.Key2 == KomokuID.SyohinKey || this.Key2 == KomokuID.Lot || this.Key2 == KomokuID.LotNo
                    || this.Key2 == KomokuID.LotYukoKigen || this.Key2 == KomokuID.ExpireDate; }
        }
    }
}
