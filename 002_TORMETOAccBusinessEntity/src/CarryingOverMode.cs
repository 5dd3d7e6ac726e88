using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>繰入基本金繰戻モード</summary>
    public enum CarryingOverMode {

        /// <summary>不明</summary>
        [EnumFieldText("不明")]
        Unclear = 0,

        /// <summary>税抜</summary>
        [EnumFieldText("税抜")]
        TaxOut,

        /// <summary>税込</summary>
        [EnumFieldText("税込")]
        TaxIn,

    }

}
