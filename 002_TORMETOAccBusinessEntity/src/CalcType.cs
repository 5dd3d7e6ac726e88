using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 集計区分(計算方法)
    /// </summary>
    public enum CalcType {

        /// <summary>発生</summary>
        [EnumFieldText("発生")]
        Occur = 0,

        /// <summary>累計</summary>
        [EnumFieldText("累計")]
        Total,
        Real = Occur,
        Fiscal = Total,
        // 他の版の名前
        BalanceOnly = Occur,
        // 部品（005）での呼び名
        Desc = Occur,
        // N210 の名前（別名・別の版の値）
        /// <summary>配賦基準の実績を金額で求める（集計の配賦基準）</summary>
        Money = 4000,
        /// <summary>配賦基準の実績を比率で求める</summary>
        Ratio = 4001,
        // A280 の名前（別名・別の版の値）
        /// <summary>未精算のものだけ</summary>
        UnSettlementOnly = 4002,
    }

}
