using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 集計の種類
    /// </summary>
    public enum TotalType
    {
        /// <summary>会計区分・部門</summary>
        [EnumFieldText("会計区分・部門")]
        MgrBu = 0,

        /// <summary>小計</summary>
        [EnumFieldText("小計")]
        SubTotal = 1,

        /// <summary>合計</summary>
        [EnumFieldText("合計")]
        TotalSum = 2,
        // N210 の名前（別名・別の版の値）
        Total = TotalSum,
        // A280 の名前（別名・別の版の値）
        Sum = TotalSum,
    }
}
