/*
 * JournalClass holds the stored journal class codes: 0 for the remaining balance, 11 for month
 * opening, 21 for monthly and 31–33 for the three closing adjustments, plus 34, 36 and 5000–5005;
 * every other member is an alias of one of these. Its numbers differ from
 * JournalClassConditionType (1–5) and from JournalClassFlags (bits), so conversion must go member
 * by member: casting Normal (21) does not give JournalClassConditionType.Normal (2).
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳区分
    /// </summary>
    public enum JournalClass
    {
        /// <summary>0:仕訳残</summary>
        Zan = 0,

        /// <summary>11：月初仕訳</summary>
        [EnumFieldText("月初仕訳")]
        Begin = 11,

        /// <summary>21：月次仕訳</summary>
        [EnumFieldText("月次仕訳")]
        Normal = 21,

        /// <summary>31：決算整理１次</summary>
        [EnumFieldText("決算整理１次")]
        Close1 = 31,

        /// <summary>32：決算整理２次</summary>
        [EnumFieldText("決算整理２次")]
        Close2 = 32,

        /// <summary>33：決算整理３次</summary>
        [EnumFieldText("決算整理３次")]
        Close3 = 33,
        /// <summary>
        /// Zan has no text attribute, unlike 11 and 21–33; StartBalance, Acc, Collect, Buy and
        /// Allocate all resolve to it.
        /// </summary>
        StartBalance = Zan,
        Extra = Close3,
        Closing = Close3,
        Hurikae = Normal,
        /// <summary>月初仕訳（期間の始まりの区分、別名）</summary>
        MonthlyCarryOver = Begin,
        /// <summary>決算整理３次（期間の終わりの区分、別名）</summary>
        YearlyCarryOverAdjustment = Close3,
        CashBook = Normal,
        Journal = Normal,
        // 他の版の名前（過年度実績の仕訳区分）
        Begining = Begin, Monthly = Normal, Period1 = Close1, Period2 = Close2, Period3 = Close3,
        Acc = Zan, Kaiji = Begin, Tenpyo = Normal, TriStart = Close1, TriTenpyo = Close2, TriClose = Close3,
        // 部品（005）での呼び名
        ClosingEntry1 = Close1, ClosingEntry2 = Close2, ClosingEntry3 = Close3, Closing1 = Close1, Closing2 = Close2, Closing3 = Close3, Settlement1 = Close1, Settlement2 = Close2, Settlement3 = Close3, MonthlyJournalBegin = Begin, MonthBegin = Begin, Month = Begin, MonthlyJournal = Normal, TrialBalance = Normal,
        // 他の版の名前 (N310/N810)
        SUT = Normal, Keiri = Normal,
        // 別の版の名前（A210）
        FromClosingEntry1 = Close1,
        FromClosingEntry2 = Close2,
        FromClosingEntry3 = Close3,
        FromOpeningEntry = Begin,
        Voucher = Normal,
        /// <summary>
        /// BuyKekka is 34, the first value after Close3; InputOnly below is 36, and no member takes
        /// 35.
        /// </summary>
        BuyKekka = 34,
        Saguri = Normal,
        Collect = Zan, TransferTax = Close3,
        // 別の版の名前（A210）
        K_Gene = Normal,
        InputOnly = 36,
        // A260 の名前（別名・別の版の値）
        現金出納帳 = Normal,
        // NH30 の名前（別名・別の版の値）
        All = 5000,
        /// <summary>
        /// NyuKin to Hen take 5001–5005 after All at 5000; here All is a single code, not a union
        /// of classes as it is in JournalClassFlags.
        /// </summary>
        NyuKin = 5001,
        ShuKin = 5002,
        Ury = 5003,
        Siire = 5004,
        Hen = 5005,
        // AI40 の名前（別名・別の版の値）
        Receive = Normal, Difference = Close3,
        // N210 の名前（別名・別の版の値）
        Transfer = Normal, Buy = Zan, AdvancePayment = Close3, Allocate = Zan, Transition = Close3,
        // A280 の名前（別名・別の版の値）
        AllocationInput = Normal, ClosingFirst = Close1, ClosingSecond = Close2, ClosingFinal = Close3, Initial = Begin, DenpGen = Normal, Fixed = Normal, Other = Normal, SalesOverdueBalance = Normal,
        // A270 の名前（別名・別の版の値）
        SyanaiTorihikiSiwake = Normal,
    }
}
