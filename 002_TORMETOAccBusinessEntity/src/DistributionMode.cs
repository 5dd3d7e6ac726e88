using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 按分方法（0:なし 1:平均 2:季節）
    /// </summary>
    public enum DistributionMode
    {
        /// <summary>
        /// なし
        /// </summary>
        [EnumFieldText("なし")]
        None = 0,
        /// <summary>
        /// 平均
        /// </summary>
        [EnumFieldText("平均")]
        Average = 1,
        /// <summary>
        /// 季節
        /// </summary>
        [EnumFieldText("季節")]
        Season = 2,
        Monthly = Average,
        // N910 の名前（別名・別の版の値）
        Advance = 3,
        Accounts = 4,
        DealingsStart2013 = 5,
    }
}
