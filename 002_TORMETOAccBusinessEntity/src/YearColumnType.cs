using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 前年比較の列の種類
    /// </summary>
    public enum YearColumnType
    {
        /// <summary>当期</summary>
        [EnumFieldText("当期")]
        Current = 0,

        /// <summary>1年前</summary>
        [EnumFieldText("1年前")]
        Before1Year = 1,

        /// <summary>2年前</summary>
        [EnumFieldText("2年前")]
        Before2Year = 2,

        /// <summary>3年前</summary>
        [EnumFieldText("3年前")]
        Before3Year = 3,

        /// <summary>4年前</summary>
        [EnumFieldText("4年前")]
        Before4Year = 4,

        /// <summary>当期-1年前</summary>
        [EnumFieldText("当期-1年前")]
        Difference0Minus1 = 10,

        /// <summary>1年前-2年前</summary>
        [EnumFieldText("1年前-2年前")]
        Difference1Minus2 = 11,

        /// <summary>2年前-3年前</summary>
        [EnumFieldText("2年前-3年前")]
        Difference2Minus3 = 12,

        /// <summary>3年前-4年前</summary>
        [EnumFieldText("3年前-4年前")]
        Difference3Minus4 = 13,
    }
}
