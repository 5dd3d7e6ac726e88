using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 計算期間区分(期間比較)
    /// </summary>
    public enum CalcPeriodCompareType {

        /// <summary>月度指定</summary>
        [EnumFieldText("月度指定")]
        Monthly = 0,

        /// <summary>通期</summary>
        [EnumFieldText("通期")]
        FullYear,

        /// <summary>第1四半期</summary>
        [EnumFieldText("第１四半期")]
        Qtr1,

        /// <summary>第2四半期</summary>
        [EnumFieldText("第２四半期")]
        Qtr2,

        /// <summary>第3四半期</summary>
        [EnumFieldText("第３四半期")]
        Qtr3,

        /// <summary>第4四半期</summary>
        [EnumFieldText("第４四半期")]
        Qtr4,

        /// <summary>上半期</summary>
        [EnumFieldText("上半期")]
        Half1,

        /// <summary>下半期</summary>
        [EnumFieldText("下半期")]
        Half2,
        // 部品（005）での呼び名
        FirstHalf = Half1, SecondHalf = Half2, FirstQuarter = Qtr1, SecondQuarter = Qtr2, ThirdQuarter = Qtr3, FourthQuarter = Qtr4, Month = Monthly, Period = FullYear,
    }
}
