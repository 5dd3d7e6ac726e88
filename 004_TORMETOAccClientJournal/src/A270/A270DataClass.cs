/*
 * A270DisplayEntity holds one screen row of the 資金振替仕訳 entry: codes and names, Dr/Cr amounts and
 * tax amounts, the IDs CalculateTool uses to look the row up, and label, stamp, reserve and Rem
 * fields. The parameterless constructor gives the code, name, amount and ID fields empty or zero
 * values. The second constructor builds a row from a BEKmk and an optional BETaxClass, using the
 * same BEKmk Id for the row and for both sides. MessageDefine holds fixed message strings, two of
 * which have line breaks built from Environment.NewLine.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A270
{
    /// <summary>
    /// A270(資金振替仕訳) 表示エンティティ
    /// </summary>
    internal class A270DisplayEntity
    {
        /// <summary>
        /// Only the six code and name strings are set to empty here; Summary, DrLabelString and
        /// CrLabelString are not assigned, so they stay null until set.
        /// </summary>
        public A270DisplayEntity()
        {
            KmkCode = string.Empty;
            KmkName = string.Empty;
            HojoCode = string.Empty;
            HojoName = string.Empty;
            ShoCode = string.Empty;
            ShoName = string.Empty;

            DrMoney = 0;
            CrMoney = 0;
            DrTaxMoney = 0;
            CrTaxMoney = 0;

            TaxClassCellEnabled = false;

            KmkId = 0;
            HojoId = 0;
            ShoId = 0;
            DrTaxClassId = 0;
            CrTaxClassId = 0;

            LockedKmk = false;
        }

        /// <summary>
        /// 科目の行を作ります（A270: 科目ごとに一行）。
        /// </summary>
        /// <param name="parentKmk">上位の科目（なければ null）</param>
        /// <param name="kmk">行の科目</param>
        /// <param name="taxClass">税区分（なければ null）</param>
        /// <param name="date">伝票日付</param>
        /// <param name="summary">摘要</param>
        public A270DisplayEntity(BEKmk parentKmk, BEKmk kmk, BETaxClass taxClass, IntDate date, string summary)
            : this()
        {
            // The chained this() call runs first, so any field not written below keeps its empty
            // or zero value. The same kmk.Id goes into KmkId, DrKmkId and CrKmkId, so a row built
            // here points at one BEKmk on both sides. kmk must not be null, because its members
            // are read without a check.
            KmkId = kmk.Id;
            KmkCode = kmk.Code;
            KmkName = kmk.Name;
            DrKmkId = kmk.Id;
            CrKmkId = kmk.Id;
            // With a null taxClass both tax class IDs stay 0. CalculateTool reads a tax class ID
            // only when the matching tax amount is nonzero, and then only finds one if a
            // BETaxClass with that Id is in its list.
            if (taxClass != null)
            {
                DrTaxClassId = taxClass.Id;
                CrTaxClassId = taxClass.Id;
            }
            Date = date;
            Summary = summary;
        }

        /// <summary>借方科目 ID（行の科目）</summary>
        public int DrKmkId { get; set; }

        /// <summary>貸方科目 ID（行の科目）</summary>
        public int CrKmkId { get; set; }

        /// <summary>伝票日付</summary>
        public IntDate Date { get; set; }

        /// <summary>摘要</summary>
        public string Summary { get; set; }

        /// <summary>
        /// 読み替え不可科目フラグ
        /// </summary>
        public bool LockedKmk { get; set; }

        public string KmkCode { get; set; }

        public string KmkName { get; set; }

        public string HojoCode { get; set; }

        public string HojoName { get; set; }

        public string ShoCode { get; set; }

        public string ShoName { get; set; }

        /// <summary>
        /// CalculateTool copies DrMoney and DrTaxMoney, or their negated values, into the
        /// BEInputSlipData entries it builds for this row.
        /// </summary>
        public decimal DrMoney { get; set; }

        public decimal CrMoney { get; set; }

        public decimal DrTaxMoney { get; set; }

        public decimal CrTaxMoney { get; set; }

        /// <summary>
        /// 元の借方税額
        /// </summary>
        public decimal DrTaxOrgMoney { get; set; }

        /// <summary>
        /// 元の貸方税額
        /// </summary>
        public decimal CrTaxOrgMoney { get; set; }

        public bool TaxClassCellEnabled { get; set; }

        /// <summary>
        /// CalculateTool picks the row's settings in the order ShoId, HojoId, KmkId, taking the
        /// first nonzero ID found in its dictionaries. KmkId also chooses the BEKmk whose fund-mode
        /// flags decide which entries are built.
        /// </summary>
        public int KmkId { get; set; }

        public int HojoId { get; set; }

        public int ShoId { get; set; }

        /// <summary>
        /// Used by CalculateTool only when DrTaxMoney is nonzero. CrTaxClassId works the same way
        /// with CrTaxMoney.
        /// </summary>
        public int DrTaxClassId { get; set; }

        public int CrTaxClassId { get; set; }

        public int DrLabelId { get; set; }

        public string DrLabelString { get; set; }

        public int CrLabelId { get; set; }

        public string CrLabelString { get; set; }

        public StampMode DrStamp { get; set; }

        public StampMode CrStamp { get; set; }

        public int DrReserve1 { get; set; }

        public int DrReserve2 { get; set; }

        public int DrReserve3 { get; set; }

        public int CrReserve1 { get; set; }

        public int CrReserve2 { get; set; }

        public int CrReserve3 { get; set; }

        public int DrRemId { get; set; }

        public int CrRemId { get; set; }
    }

    internal static class MessageDefine
    {
        /// <summary>
        /// string.Format puts Environment.NewLine at {0}, so the line break follows the platform's
        /// newline, like the + concatenation used in the next line.
        /// </summary>
        public static readonly string LockedKmkInformationMessage = string.Format("読み替え先に入力できない科目が使用されています。{0}仕訳を確認してください。", System.Environment.NewLine);
        public static readonly string AdjustMoneyInformationMessage = "読み替え先の金額が入力可能範囲を超えました。" + System.Environment.NewLine + "仕訳を確認してください。";
        public static readonly string DrCrBalanceError = "通常仕訳の" + "貸借合計金額が不一致です。";
        public static readonly string PriorityCfKmk = "CF仕訳への読み替えは [直接法] を優先しますがよろしいですか？" + System.Environment.NewLine + "[直接法] を優先する場合は「はい」を、[間接法] を優先する場合は「いいえ」を選択してください。";
    }
}
