/*
 * Special cash-flow item used in the judgement: None is 0, then seven items numbered 1 to 7 in
 * declaration order, each with display text.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    ///特殊項目選択種別
    /// </summary>
    public enum CfUniqueItemType {

        /// <summary>判定に使用しない</summary>
        [EnumFieldText("判定に使用しない")]
        None = 0,

        /// <summary>税金等調整前当期純利益</summary>
        [EnumFieldText("税金等調整前当期純利益")]
        IncomeBeforeIncomeTaxesAndOthers,

        /// <summary>未払消費税等の増減額</summary>
        [EnumFieldText("未払消費税等の増減額")]
        ConsumptionTaxAmountOfChange,

        /// <summary>部門間貸借による収支</summary>
        [EnumFieldText("部門間貸借による収支")]
        LendingAandBorrowingBetweenSections,

        /// <summary>現金及び現金同等物に係る換算差額</summary>
        [EnumFieldText("現金及び現金同等物に係る換算差額")]
        CashExchangeRate,

        /// <summary>現金及び現金同等物の増減額</summary>
        [EnumFieldText("現金及び現金同等物の増減額")]
        CashAmountOfChange,

        /// <summary>現金及び現金同等物期首残高</summary>
        [EnumFieldText("現金及び現金同等物期首残高")]
        CashBeginningBalance,

        /// <summary>現金及び現金同等物期末残高</summary>
        [EnumFieldText("現金及び現金同等物期末残高")]
        CashClosingBalance,
        /// <summary>
        /// FundTrade equals LendingAandBorrowingBetweenSections (3), so both names select the same
        /// item. Inserting a member above that item would change the value both names share.
        /// </summary>
        FundTrade = LendingAandBorrowingBetweenSections,
    }
}
