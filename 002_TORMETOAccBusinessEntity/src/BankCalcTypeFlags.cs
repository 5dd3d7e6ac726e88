using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>振込依頼金額集計区分</summary>
    [Flags]
    public enum BankCalcTypeFlags {

        /// <summary>振込データを集計する</summary>
        [EnumFieldText("集計する")]
        Total = 1,

        /// <summary>振込データを集計しない</summary>
        [EnumFieldText("集計しない")]
        NonTotal = 2,

        /// <summary>振込データを転送した</summary>
        [EnumFieldText("転送済み")]
        Transfer = 4,

        /// <summary>取消等により支払い操作した</summary>
        [EnumFieldText("支払済み")]
        Paid = 8,

    }

}
