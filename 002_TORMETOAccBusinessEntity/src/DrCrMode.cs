using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 貸借モード（0:指定無し 1:借方 2:貸方）
    /// </summary>
    public enum DrCrMode
    {
        /// <summary>
        /// 指定なし
        /// </summary>
        [EnumFieldText("指定なし")]
        None = 0,
        /// <summary>
        /// 借方
        /// </summary>
        [EnumFieldText("借方")]
        Dr = 1,
        /// <summary>
        /// 貸方
        /// </summary>
        [EnumFieldText("貸方")]
        Cr = 2,
        Debit = Dr,
        Credit = Cr,
        PositiveMode = Dr,
        NegativeMode = Cr,
        RD = Dr,
        Nothing = None,
    }
}
