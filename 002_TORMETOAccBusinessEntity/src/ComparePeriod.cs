using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>比較期間区分</summary>
    public enum ComparePeriod {

        /// <summary>2期比較</summary>
        [EnumFieldText("２期比較")]
        Two = 0,

        /// <summary>3期比較</summary>
        [EnumFieldText("３期比較")]
        Three,

        /// <summary>4期比較</summary>
        [EnumFieldText("４期比較")]
        Four,

        /// <summary>5期比較</summary>
        [EnumFieldText("５期比較")]
        Five

    }

}
