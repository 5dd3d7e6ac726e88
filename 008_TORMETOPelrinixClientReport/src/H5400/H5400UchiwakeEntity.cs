/*
 * Holds one line of a receivable-balance breakdown. It copies a tax rate, a tax kind, a scheduled
 * collection amount and six payment-method amounts from an H5400OutputEntity when it is
 * constructed.
 */
using System;
namespace TORMETO.Pelrinix.Client.Report.H5400
{
    /// <summary>
    /// 科目別入金予定表の売掛残高の内訳の表示用
    /// </summary>
    public class H5400UchiwakeEntity
    {
        /// <summary>
        /// The source entity is dereferenced straight away, so passing null throws a
        /// NullReferenceException. All copied values are value types, so later changes to either
        /// object do not reach the other.
        /// </summary>
        public H5400UchiwakeEntity(H5400OutputEntity entity)
        {
            this.ZeiRitsu = entity.ZeiRitsu;
            this.ZeiSyubetsu = entity.ZeiSyubetsu;
            this.KaisyuYoteigaku = entity.KaisyuYoteigaku;
            this.GenkinKingaku = entity.GenkinKingaku;
            this.KogiteKingaku = entity.KogiteKingaku;
            this.FurikomiKingaku = entity.FurikomiKingaku;
            this.TegataKingaku = entity.TegataKingaku;
            this.SosaiKingaku = entity.SosaiKingaku;
            this.DensaiKingaku = entity.DensaiKingaku;
        }

        public decimal ZeiRitsu { get; set; }
        public TORMETO.Pelrinix.BusinessEntity.TaxKind ZeiSyubetsu { get; set; }
        public decimal KaisyuYoteigaku { get; set; }
        /// <summary>
        /// The payment-method amounts stay nullable, so a missing amount is kept as null and is not
        /// turned into zero.
        /// </summary>
        public Nullable<decimal> GenkinKingaku { get; set; }
        public Nullable<decimal> KogiteKingaku { get; set; }
        public Nullable<decimal> FurikomiKingaku { get; set; }
        public Nullable<decimal> TegataKingaku { get; set; }
        public Nullable<decimal> SosaiKingaku { get; set; }
        public Nullable<decimal> DensaiKingaku { get; set; }
    }
}
