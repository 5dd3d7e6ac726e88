using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 為替レートの換算単位(外貨の何単位あたりのレートか)
    /// </summary>
    public enum ExchangeRateUnit
    {
        /// <summary>1単位</summary>
        [EnumFieldText("1単位")]
        One = 1,

        /// <summary>100単位</summary>
        [EnumFieldText("100単位")]
        Hundred = 100,
    }
}
