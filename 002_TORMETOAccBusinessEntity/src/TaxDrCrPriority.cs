using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 税の貸借優先
    /// </summary>
    public enum TaxDrCrPriority
    {
        /// <summary>借方</summary>
        [EnumFieldText("借方")]
        Debit = 0,

        /// <summary>貸方</summary>
        [EnumFieldText("貸方")]
        Credit = 1,
    }
}
