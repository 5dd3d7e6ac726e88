using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 残高種別
    /// </summary>
    public enum BeginningBalanceType {

        /// <summary>科目</summary>
        [EnumFieldText("科目")]
        Kmk = 0,

        /// <summary>補助</summary>
        [EnumFieldText("補助")]
        Hojo

    }

}
