namespace TORMETO.Acc.BusinessEntity {
    using System;
    
    /// <summary>キャッシュフロー計算対象フラグ</summary>
    [Flags]
    public enum CashFlowHitKmkFlags {
        
        /// <summary>なし</summary>
        None = 0x0,

        /// <summary>資金科目</summary>
        CfKmk = 0x1,

        /// <summary>資金調整科目</summary>
        CfAdjustmentKmk = 0x2,

        /// <summary>税金科目</summary>
        CfTaxKmk = 0x4,
    }
}
