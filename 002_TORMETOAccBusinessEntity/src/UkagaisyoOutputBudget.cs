using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書に出力する予算
    /// </summary>
    public enum UkagaisyoOutputBudget
    {
        /// <summary>出力しない</summary>
        [EnumFieldText("出力しない")]
        None = 0,

        /// <summary>年間予算</summary>
        [EnumFieldText("年間予算")]
        Year = 1,

        /// <summary>月次予算</summary>
        [EnumFieldText("月次予算")]
        Month = 2,
    }
}
