/*
 * Gives cell names per debit or credit side, so the grid's focus code gets the money side's
 * instance from GetDrCrDefine and moves to its money or tax money cell.
 */
namespace TORMETO.Acc.Client.Journal.N310
{
    /// <summary>
    /// この画面の仕訳明細で借方・貸方により名前だけが違う列名と見出しです（DrDefineClass と CrDefineClass が実装します）。
    /// </summary>
    internal interface IDrCrDefine
    {
        string ColumnNameTax { get; }
        string ColumnTextTax { get; }
        string ColumnTextRemAndHojo { get; }
        string ColumnTextRemAndCyu { get; }
        string ColumnTextRemAndSho { get; }
        string BodyNameHojoCode { get; }
        string BodyNameCyuCode { get; }
        string BodyNameHojoText { get; }
        string BodyNameShoCode { get; }
        string BodyNameShoText { get; }
        string BodyNameTaxClassCode { get; }
        /// <summary>
        /// Focus moves here after the remark or detail account cells when tax class entry is
        /// skipped.
        /// </summary>
        string BodyNameMoney { get; }
        string BodyNameTaxCalcMode { get; }
        string BodyNameTaxMoney { get; }
        string ColumnTextMoney { get; }
    }
}
