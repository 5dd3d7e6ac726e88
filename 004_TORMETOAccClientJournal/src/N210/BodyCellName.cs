/*
 * Holds the allocation-destination table's cell names as constants whose values equal their names,
 * so lookups by name can use them instead of literals. The names come in Cr and Dr pairs for each
 * entry side, plus shared cells such as the journal number, the ratios and the Mgr and Bu cells.
 */
namespace TORMETO.Acc.Client.Journal.N210
{
    /// <summary>
    /// 配賦先明細テーブル（N210TableController が作る列）のセル名です。
    /// 借方・貸方の列名は DrDefineClass/CrDefineClass、摘要の列名は JournalTableController と同じです。
    /// </summary>
    internal static class BodyCellName
    {
        /// <summary>
        /// Each value must match the name given to the table cell, because cells are found by that
        /// string.
        /// </summary>
        public const string BracketLeft = "BracketLeft";
        public const string BracketRight = "BracketRight";
        public const string CrCyuCode = "CrCyuCode";
        public const string CrHojoCode = "CrHojoCode";
        public const string CrHojoText = "CrHojoText";
        public const string CrKmkCode = "CrKmkCode";
        public const string CrKmkText = "CrKmkText";
        public const string CrMoney = "CrMoney";
        public const string CrShoCode = "CrShoCode";
        public const string CrShoText = "CrShoText";
        public const string CrTaxCalcMode = "CrTaxCalcMode";
        public const string CrTaxClassCode = "CrTaxClassCode";
        public const string CrTaxClassName = "CrTaxClassName";
        public const string CrTaxMoney = "CrTaxMoney";
        /// <summary>
        /// Each Dr name here has a Cr counterpart above with the same suffix.
        /// </summary>
        public const string DrCyuCode = "DrCyuCode";
        public const string DrHojoCode = "DrHojoCode";
        public const string DrHojoText = "DrHojoText";
        public const string DrKmkCode = "DrKmkCode";
        public const string DrKmkText = "DrKmkText";
        public const string DrMoney = "DrMoney";
        public const string DrShoCode = "DrShoCode";
        public const string DrShoText = "DrShoText";
        public const string DrTaxCalcMode = "DrTaxCalcMode";
        public const string DrTaxClassCode = "DrTaxClassCode";
        public const string DrTaxClassName = "DrTaxClassName";
        public const string DrTaxMoney = "DrTaxMoney";
        public const string InTranName = "InTranName";
        public const string JournalNum = "JournalNum";
        public const string Label = "Label";
        public const string MainBuCode = "MainBuCode";
        public const string MainBuText = "MainBuText";
        public const string MatchBuCode = "MatchBuCode";
        public const string MatchBuText = "MatchBuText";
        /// <summary>
        /// Several of these shared names also appear as string literals in the form's cell-state
        /// code, so changing a value here does not update those lookups.
        /// </summary>
        public const string MgrCode = "MgrCode";
        public const string MgrName = "MgrName";
        public const string RatioBu = "RatioBu";
        public const string RatioKmk = "RatioKmk";
        public const string RemCode = "RemCode";
        public const string RemText = "RemText";
    }
}
