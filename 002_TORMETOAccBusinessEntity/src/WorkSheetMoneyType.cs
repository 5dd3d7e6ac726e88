using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 精算表の金額の種類
    /// </summary>
    public enum WorkSheetMoneyType
    {
        /// <summary>試算表借方</summary>
        [EnumFieldText("試算表借方")]
        TrialBalanceDebit = 0,

        /// <summary>試算表貸方</summary>
        [EnumFieldText("試算表貸方")]
        TrialBalanceCredit = 1,

        /// <summary>修正記入借方</summary>
        [EnumFieldText("修正記入借方")]
        AdjustmentDebit = 2,

        /// <summary>修正記入貸方</summary>
        [EnumFieldText("修正記入貸方")]
        AdjustmentCredit = 3,

        /// <summary>損益計算書借方</summary>
        [EnumFieldText("損益計算書借方")]
        IncomeStatementDebit = 4,

        /// <summary>損益計算書貸方</summary>
        [EnumFieldText("損益計算書貸方")]
        IncomeStatementCredit = 5,

        /// <summary>貸借対照表借方</summary>
        [EnumFieldText("貸借対照表借方")]
        BalanceSheetDebit = 6,

        /// <summary>貸借対照表貸方</summary>
        [EnumFieldText("貸借対照表貸方")]
        BalanceSheetCredit = 7,
    }
}
