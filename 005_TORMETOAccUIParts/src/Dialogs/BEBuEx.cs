/*
 * Bundles a department entity and a department group entity for the common output-condition part,
 * with EntityType telling which of the two applies.
 */
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs {
    /// <summary>
    /// 共通出力条件指定パーツに設定する部門と部門グループクラス
    /// </summary>
    public partial class BEBuEx : BusinessEntityBase {
        public BEBuEx() {
            // Both entities are created here, so neither starts null, whatever EntityType holds.
            BuEntity = new BEBu();
            BuGroupEntity = new BEBuGroup();
        }

        /// <summary>
        /// 部門マスタクラス
        /// </summary>
        public BEBu BuEntity { get; set; }

        /// <summary>
        /// 部門グループマスタクラス
        /// </summary>
        public BEBuGroup BuGroupEntity { get; set; }

        /// <summary>
        /// EntityType . BmnEntityなのか、BmnGrEntityなのか判断
        /// </summary>

        public EntityType EntityType { get; set; }
    }
}
