using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>収支区分</summary>
    [Flags]
    public enum BudgetSelectFlags {

        /// <summary>収支予算(正味)</summary>
        [EnumFieldText("収支予算(正味)")]
        Syomi = 0x00000001,

        /// <summary>収支予算(収支)</summary>
        [EnumFieldText("収支予算(収支)")]
        Syushi = 0x00000002

    }

}
