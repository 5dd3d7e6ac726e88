using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>キャッシュフロー計算書作成方法</summary>
    public enum CashFlowAxisFormat {

        /// <summary>間接法と直接法</summary>
        DirectAxisAndInDirectAxis = 0,

        /// <summary>直接法</summary>
        DirectAxis,

        /// <summary>間接法</summary>
        InDirectAxis,

        /// <summary>すべて</summary>
        AllPaperTypeAxis,

    }

}
