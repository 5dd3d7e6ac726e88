/*
 * Holds one breakdown row for the S5400 report. The constructor copies nine values from an
 * S5400OutputEntity: the tax rate, the tax kind, the scheduled payment amount and six per-method
 * amounts (cash, cheque, transfer, bill, offset, electronic). Every property stays settable after
 * construction, and the class does no validation.
 */
using TORMETO.Controls;

//内訳情報格納用Entity
namespace TORMETO.Pelrinix.Client.Report.S5400
{
    /// <summary>
    /// The decimal amounts are copied by value, so later changes on the source entity do not reach
    /// this object.
    /// </summary>
    public class S5400UchiwakeEntity
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="entity">出力用Entity</param>
        public S5400UchiwakeEntity(S5400OutputEntity entity)
        {
            // The entity argument must not be null, because the first member access would throw a
            // NullReferenceException.
            this.ZeiRitsu = entity.ZeiRitsu;
            this.ZeiSyubetsu = entity.ZeiSyubetsu;

            // ShiharaiYoteigaku is a plain decimal and always holds a number. The six method
            // amounts below are decimal?, so each of them can carry null.
            this.ShiharaiYoteigaku = entity.ShiharaiYoteigaku;
            this.GenkinKingaku = entity.GenkinKingaku;
            this.KogiteKingaku = entity.KogiteKingaku;
            this.FurikomiKingaku = entity.FurikomiKingaku;
            this.TegataKingaku = entity.TegataKingaku;
            this.SosaiKingaku = entity.SosaiKingaku;
            this.DensaiKingaku = entity.DensaiKingaku;

        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 表示用税率
        /// </summary>
        public decimal ZeiRitsu { get; set; }
        /// <summary>
        /// 税込or税抜き
        /// </summary>
        public TORMETO.Pelrinix.BusinessEntity.TaxKind ZeiSyubetsu { get; set; }
        /// <summary>
        /// 表示用支払予定額
        /// </summary>
        public decimal ShiharaiYoteigaku { get; set; }
        /// <summary>
        /// 表示用現金額
        /// </summary>
        public decimal? GenkinKingaku { get; set; }
        /// <summary>
        /// 表示用小切手額
        /// </summary>
        public decimal? KogiteKingaku { get; set; }
        /// <summary>
        /// 表示用振込額
        /// </summary>
        public decimal? FurikomiKingaku { get; set; }
        /// <summary>
        /// 表示用手形額
        /// </summary>
        public decimal? TegataKingaku { get; set; }
        /// <summary>
        /// 表示用相殺額
        /// </summary>
        public decimal? SosaiKingaku { get; set; }
        /// <summary>
        /// 表示用電子額
        /// </summary>
        public decimal? DensaiKingaku { get; set; }
        #endregion
    }
}
