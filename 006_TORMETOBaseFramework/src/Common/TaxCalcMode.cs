/*
 * Lists tax calculation modes: None (0), In (1), Out (2) and NoAssign (3) carry most names, and
 * nearly every other member is an alias equal to one of them. A few members have separate values:
 * Kigyou to TaxExcludedFieldInput (6 to 10), ZeroAuto to TaxExSeparate (1000 to 1002), with
 * DivOuttax equal to OutDelete, TaxInLine (3000) and ClassicTax (3100). Because aliases share a
 * value, comparisons, switch cases and Enum.Parse treat them as one mode, and ToString of such a
 * value may give any of its names.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 税計算モード
    /// </summary>
    public enum TaxCalcMode
    {
        /// <summary>税計算しない</summary>
        [EnumFieldText("税計算しない")]
        None = 0,
        /// <summary>
        /// Every name here is 0, the same as None, so TaxTool.Calculate returns zero tax for it.
        /// </summary>
        NONE = None, NotCalc = None, NoCalc = None, NoTax = None, Free = None, User = None, Type1 = None,
        /// <summary>
        /// ExclusiveTax is also 0, not Out.
        /// </summary>
        ExclusiveTax = None,

        /// <summary>内税自動計算(金額は税抜、税額を別に持ち、税込の総額は金額＋税額)</summary>
        [EnumFieldText("内税自動計算")]
        In = 1,
        /// <summary>
        /// All of these equal In (1), which TaxTool.Calculate treats as a tax-included amount.
        /// </summary>
        内税 = In, Within8 = In, TaxFromTax = In, TaxSeparate = In, TaxInclude = In,
        Inside = In, TaxInnerCalc = In, Auto = In,

        /// <summary>外税自動計算</summary>
        [EnumFieldText("外税自動計算")]
        Out = 2,
        /// <summary>
        /// InclusiveTax and Exclusive both equal Out (2), the tax-excluded case.
        /// </summary>
        外税 = Out, InclusiveTax = Out, Exclusive = Out,

        /// <summary>指定なし(上位の設定に従う)</summary>
        [EnumFieldText("指定なし")]
        NoAssign = 3,
        /// <summary>
        /// These names, and the NoAssign aliases below, are 3, and TaxTool.Calculate returns zero
        /// for that value.
        /// </summary>
        未定 = NoAssign, Empty = NoAssign, Sharing = NoAssign, NoneSpecified = NoAssign, NotApplicable = NoAssign,
        OnlyTax = NoAssign, CalcNonAddTax = NoAssign, Low = NoAssign, UnusableMode = NoAssign,
        /// <summary>
        /// External is Out (2), not NoAssign.
        /// </summary>
        External = Out,
        不明 = NoAssign,
        // 他の版の名前
        Unknown = NoAssign, Non = None, Soto = Out, Uchi = In, Inner = In, Separate = Out,
        // 他の版の名前
        PreSetting = NoAssign, Bonken = NoAssign, NonDecision = NoAssign, No = None,
        // 他の版の名前 (N310/N810)
        OutTax = Out, Outer = Out, TaxOut = Out, Bottom = Out, InTax = In, Internal = In, TaxIn = In, TaxNo = None, FromHeaderSetting = NoAssign,
        // 別の版の名前（A210）
        Sotozei = Out,
        SOTOZEI = Out,
        OutsideCalculation = Out,
        Exclude = Out,
        Excluded = Out,
        Uchizei = In,
        InsideCalculation = In,
        Include = In,
        Included = In,
        NonCalculation = None,
        Hikazei = None,
        Undefined = NoAssign,
        Default = NoAssign,
        Na = NoAssign,
        UsedMasterKmk = NoAssign,
        Common = NoAssign,
        Max = NoAssign,
        Asda = In,
        Iryu = Out,
        /// <summary>
        /// Kigyou through TaxExcludedFieldInput take their own values, 6 to 10. TaxTool.Calculate
        /// has no case for them and returns zero.
        /// </summary>
        Kigyou = 6,
        GYAKU = 7,
        IceExcluded = 8,
        TaxEnable = 9,
        TaxExcludedFieldInput = 10,
        // 他の版の名前 (N310/N810)
        Uchiwake = In,
        // AB61: names of another version (the select lists give 0/1/2 in this order; NULL/Unset/Default mean no choice)
        taxable = None, nonTaxable = In, exempt = Out, UseFixedRate = None, Floor = In, Ceil = Out,
        Incomplete = None, OutOfTax = None,
        /// <summary>
        /// NULL and Unset are ordinary member names equal to NoAssign (3), not a null value.
        /// </summary>
        NULL = NoAssign, Unset = NoAssign,
        // A260 の名前（別名・別の版の値）
        Follow = NoAssign, NoInput = NoAssign, 設定なし = NoAssign, 外税方式 = Out, TaxEx = Out, 課税 = In, KazeinRitu10 = In,
        /// <summary>自動設定（明細には内税自動計算として設定します）</summary>
        ZeroAuto = 1000,
        /// <summary>
        /// 自動設定 is the same 1000 as ZeroAuto, outside the range 0 to 3.
        /// </summary>
        自動設定 = ZeroAuto,
        /// <summary>外す計算（税込の金額から税額を外す）</summary>
        OutDelete = 1001,
        /// <summary>外税（税額を別の明細に分ける）</summary>
        TaxExSeparate = 1002,
        // AI40 の名前（別名・別の版の値）
        TaxExcluded = Out, ExcTax = Out, OutSide = In, Remove = None, TaxRemoved = Out, Detaching = In,
        /// <summary>
        /// TaxIncluded is In, InSide is Out, and OutSide on the previous line is In, so read the
        /// value, not the word.
        /// </summary>
        TaxIncluded = In, InSide = Out, Discount = Out,
        // AI40 の取引（BEDealReceivedJournal）の名前: TaxIncludedCalc は総額が金額＋税額の外税の明細、TaxOutCalc は総額から税額を外す
        TaxIncludedCalc = Out, TaxOutCalc = In,
        UnDefined = NoAssign, Manual = None, NotTaxable = None, NonSubject = None,
        /// <summary>税額を別の行（仮払・仮受消費税）に取り込む</summary>
        TaxInLine = 3000,
        // N210 の名前（別名・別の版の値）
        HojoSetting = NoAssign, Nontax = None, Nocalc = None, 外税自動計算 = Out, 内税自動計算 = In, 税計算しない = None,
        Unspecified = NoAssign, IncludingTax = Out, ExcludingTax = In, TaxOutRate = Out, TaxInRate = In, NonTaxRate = None,
        Except = In, Nothing = None, Invalid = None, KazeiKomi = Out, KazeiNuki = In, TaxStd = Out, NotSet = NoAssign, Other = None,
        Inclusive = In, Voucher = None,
        // A280 の名前（別名・別の版の値）
        Enclosure = In, BothAmount = Out, NotUse = None,
        // A250 の名前（別名・別の版の値）
        OffSide = In, FlipFlop = Out, Ceiling = Out, Predefine = Out, SoreigaiTax = Out, Exclusion = Out, Naibu = In, UnCalcAll = NoAssign, ByKmkHojo = NoAssign, CalcNo = None, WithoutCalc = None, Taxfree = None, Both = Out,
        // A270 の名前（別名・別の版の値）
        InnerTax = In, OuterTax = Out, UnSet = NoAssign, DivOuttax = OutDelete,
        /// <summary>消費税の計算書式（表示の印）</summary>
        ClassicTax = 3100, CalcModeParenthesis = In, CalcModeRightAngleBrackets = Out,
    }
}
