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
        // 他の版の名前（借方は伝票の左、貸方は右）
        Borrow = Dr, Lend = Cr, DR = Dr, CR = Cr, DEBIT = Dr, CREDIT = Cr, TYPE_DR = Dr, TYPE_CR = Cr,
        DrSide = Dr, CrSide = Cr, DrMode = Dr, CrMode = Cr, DebitSide = Dr, CreditSide = Cr, Debtor = Dr, Creditor = Cr,
        LeftCell = Dr, RightCell = Cr,
        NON = None, Non = None, NotSet = None, EMPTY = None, Undefined = None, Unknown = None, TYPE_NULL = None,
        // 他の版の名前 (N310/N810)
        DrMoney = Dr,
        // 他の版の名前 (N310/N810)
        Conventional = Dr,
        DebitOnly = Dr, CreditOnly = Cr,
        // N210 の名前（別名・別の版の値）
        借方 = Dr, 貸方 = Cr,
        // N210 の名前（別名・別の版の値）
        /// <summary>配賦元</summary>
        Source = 4000,
        // A250 の名前（別名・別の版の値）
        Borrowings = Dr, Loan = Cr, Both = None,
    }
}
