using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>キャッシュフロー計算指定オプション</summary>
    [Flags]
    public enum CashFlowAxisOptionFlags {

        /// <summary>指定なし</summary>
        None = 0x0,

        /// <summary>[!科目]は無視する</summary>
        IgnoreElseItem = 0x1,

        /// <summary>[@]は無視する</summary>
        IgnoreEdit = 0x2,
    }

}
