using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書デザインの線の太さ
    /// </summary>
    public enum UkagaisyoDesignLineThicknessType
    {
        /// <summary>極細</summary>
        [EnumFieldText("極細")]
        ExtraFine = 0,

        /// <summary>細</summary>
        [EnumFieldText("細")]
        Fine = 1,

        /// <summary>太</summary>
        [EnumFieldText("太")]
        Thick = 2,
    }
}
