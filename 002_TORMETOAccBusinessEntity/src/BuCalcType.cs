using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>事業集計区分</summary>
    public enum BuCalcType {

        /// <summary>事業</summary>
        [EnumFieldText("@事業@")]
        Bu = 0,

        /// <summary>事業グループ</summary>
        [EnumFieldText("@事業グループ@")]
        BuGroup = 1,

        // 部品（005）での呼び名
        Bumon = Bu, BumonGroup = BuGroup,
    }

}
