/*
 * Row data kind for report lines. Normal through TaxExcluded8KPercent are implicit values 0 to 24,
 * line marks are 100 to 104, and further kinds take 150 to 155. Many later members alias these,
 * and Bu, Balance and Payment take 5000 to 5002. Inserting a member among the implicit ones shifts
 * the value of every later implicit member. Because aliases share values, a switch can hold only
 * one case label per value.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// データ区分
    /// </summary>
    public enum DataType {

        /// <summary>通常</summary>
        Normal = 0,

        /// <summary>事業間振替印指定あり</summary>
        InterdivisionalTransfer,

        /// <summary>日次合計印指定あり</summary>
        Total,

        /// <summary>現金科目合計</summary>
        CashTotal,

        /// <summary>預金科目合計</summary>
        DepositTotal,

        /// <summary>差異印指定あり</summary>
        Difference,

        /// <summary>消費税科目計算中</summary>
        Tax,

        /// <summary>前期・前年度繰越</summary>
        BroughtForward,

        /// <summary>次期・次年度繰越</summary>
        CarriedForward,

        /// <summary>計算式対象科目</summary>
        Calculation,

        /// <summary>科目計データ</summary>
        KmkTotal,

        /// <summary>税区分編集</summary>
        TaxClass,

        /// <summary>税抜３％対象</summary>
        TaxExcluded3Percent,

        /// <summary>税抜５％対象</summary>
        TaxExcluded5Percent,

        /// <summary>消費税標準課税対象額</summary>
        StandardTaxableValue,

        /// <summary>源泉所得税</summary>
        PileTax,

        /// <summary>空白行</summary>
        Space,

        /// <summary>消費税-売上</summary>
        ParagraphSales,

        /// <summary>消費税-仕入</summary>
        ParagraphPurchase,

        /// <summary>消費税控除対象外仕入</summary>
        ParagraphDeductionExceptPurchase,

        /// <summary>消費税調整対象額</summary>
        ParagraphDeductionAdjustment,

        /// <summary>消費税その他</summary>
        ParagraphOther,

        /// <summary>税抜８％対象</summary>
        TaxExcluded8Percent,

        /// <summary>税抜１０％対象</summary>
        TaxExcluded10Percent,

        /// <summary>税抜８％対象(軽減)</summary>
        TaxExcluded8KPercent,

        /// <summary>【集計】科目群ライン印指定あり </summary>
        KmkGroupLine = 100,

        /// <summary>【集計】科目ライン印指定あり </summary>
        KmkLine = 101,

        /// <summary>【集計】中書きライン印指定あり </summary>
        CyuLine = 102,

        /// <summary>【集計】小書きライン印指定あり </summary>
        ShoLine = 103,

        /// <summary>【集計】補助ライン印指定あり </summary>
        HojoLine = 104,

        /// <summary>消費税-特定収入</summary>
        ParagraphSpecificIncome = 150,

        /// <summary>資金科目合計</summary>
        ShikinTotal = 151,

        /// <summary>資金残高</summary>
        ShikinDifference = 152,

        /// <summary>見出し情報画面で設定される見出し</summary>
        HeadLine = 153,

        /// <summary>消費税-リバースチャージ</summary>
        ParagraphReverseCharge = 154,
        // 他の版の名前
        KmkGrp = KmkGroupLine, KmkAddSum = KmkLine, HojoSum = HojoLine, Assets = KmkGroupLine, Loan = KmkLine, Income = HojoLine, NormalExpenses = CyuLine, Outlay = ShoLine,

        // 他の版の名前（過年度実績・内部取引の行種別）
        Kmk = KmkLine, Hojo = HojoLine, Sho = ShoLine, KmkGroup = KmkGroupLine, KmkGroupHojo = HojoLine,
        /// <summary>
        /// PastZanCalc is 9 (Calculation), PastZanResult is 5 (Difference) and Dummy is 153
        /// (HeadLine). A test for one of them also matches its base member.
        /// </summary>
        PastZanCalc = Calculation, PastZanResult = Difference, Dummy = HeadLine,
        // 他の版の名前
        NumberKamoku = KmkGroupLine, JigyouKamoku = KmkLine, NumberSunofKamoku = HojoLine, JigyouSunOfKamoku = CyuLine, JigyouCyuKei = ShoLine,
        // 他の版の名前 (A160)
        KmkDataType_3 = KmkGroupLine, KmkDataType_4 = KmkLine, KmkDataType_5 = CyuLine, KmkDataType_6 = ShoLine, KmkDataType_7 = HojoLine,
        // 別の版の名前（A210）
        Data = Normal,
        /// <summary>
        /// PageTotal is 2, the same as Total and MeisaiTotal.
        /// </summary>
        PageTotal = Total,
        /// <summary>
        /// Default is 0, as are Normal and Data, and 0 is also the value of a default-initialized
        /// field.
        /// </summary>
        Default = Normal,
        // 別の版の名前（A210）
        System = 155,
        // 他の版の名前 (N310/N810)
        MeisaiTotal = Total,
        // NH30 の名前（別名・別の版の値）
        CalcLine = Calculation,
        /// <summary>
        /// DifferenceTitleLine is 5, the same as Difference and PastZanResult.
        /// </summary>
        DifferenceTitleLine = Difference,
        /// <summary>
        /// Bu takes 5000, far above every other kind and equal to no other member.
        /// </summary>
        Bu = 5000,
        /// <summary>
        /// Kmk_Hojo is 104 (HojoLine) and Kmk_Hojo_Sho is 103 (ShoLine).
        /// </summary>
        Kmk_Hojo = HojoLine,
        Kmk_Hojo_Sho = ShoLine,
        /// <summary>
        /// Balance and Payment take 5001 and 5002, directly after Bu.
        /// </summary>
        Balance = 5001,
        Payment = 5002,
        // N210 の名前（別名・別の版の値）
        KmkItem = KmkGroupLine, YkshzItem = KmkLine, HojoItem = HojoLine, Ykhzitall = CyuLine, CyuHojoItem = ShoLine,
        /// <summary>
        /// These names reuse the line-mark values 100 to 104; for example, Day equals CyuLine
        /// (102), so a comparison against either matches both.
        /// </summary>
        StringNumber = KmkGroupLine, StringAlphabet = KmkLine, StirngAlphabetNumber = HojoLine, Day = CyuLine, AlphabetNumber = ShoLine,
    }

}
