/*
 * Kind of journal check: ChangeTaxOrgMoney is 0 and InputTaxKmk is 1, each with display text.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 仕訳チェック種別
    /// </summary>
    public enum CheckJournalType {
        /// <summary>自動計算税額が変更された仕訳</summary>
        [EnumFieldText("自動計算税額が変更された伝票")]
        ChangeTaxOrgMoney = 0,

        /// <summary>消費税科目が入力された仕訳</summary>
        [EnumFieldText("消費税科目が入力された伝票")]
        InputTaxKmk = 1,
        /// <summary>
        /// All takes 2, outside both checks, and has no display text; InputTax on the next line
        /// equals InputTaxKmk (1).
        /// </summary>
        All = 2,
        InputTax = InputTaxKmk,
        // 部品（005）での呼び名
        ChangedAutoCalcTax = ChangeTaxOrgMoney, InputedConsumptionTax = InputTaxKmk,
    }

}
