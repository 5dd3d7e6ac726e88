/*
 * Two enums classify inter-entity transactions. InTranType holds plain codes 0–16 plus 2500, 4000
 * and 5000–5003, and many aliases of those. InTranTypeFlags gives the same kinds separate bits so
 * they can be combined. The two numberings differ, so a cast does not translate one into the
 * other: InTranType.Mgr is 3, which read as InTranTypeFlags is None|Mgr, not Mgr (2).
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 単一セグメント会社出力対象区分.
    /// </summary>
    public enum InTranType
    {
        /// <summary>	設定なし</summary>
        [EnumFieldTextAttribute("設定なし")]
        None = 0,

        /// <summary>事業間グループ内取引</summary>
        [EnumFieldTextAttribute("@事業間グループ内@@PscSpace@取引")]
        Bu = 1,

        /// <summary>	事業間取引</summary>
        [EnumFieldTextAttribute("@事業間@取引")]
        BuGroup = 2,

        /// <summary>会計間取引</summary>
        [EnumFieldTextAttribute("@会計間@取引")]
        Mgr = 3,
        /// <summary>
        /// Plain and Unknown both hold 0, so Enum.ToString on a value of 0 may return any of the
        /// names that share it.
        /// </summary>
        Plain = None,
        Unknown = None,
        Including = 4,
        /// <summary>
        /// Normal here is 5, a value of its own and not an alias of None; Ippan below shares it.
        /// </summary>
        Normal = 5,
        Journal = 6,
        Saleary = 7,
        Bonus = 8,
        Tax = 9,
        // 他の版の名前 (N310/N810)
        Nashi = None, Debit = 10, Loan = 11, Regist = 12, Auto = 13,
        // 別の版の名前（A210）
        UnClassified = None,
        // N910 の名前（別名・別の版の値）
        NotSet = None,
        NonTran = None,
        Ippan = Normal,
        // 別の版の名前（A210）
        HaveNotSet = None,
        Monthly = 14,
        Pay = 15,
        Settlement = 16,
        // A260 の名前（別名・別の版の値）
        通常 = None, 未使用 = None,
        // NH30 の名前（別名・別の版の値）
        CrossGroupTran = BuGroup,
        /// <summary>
        /// Ubt to Revenue take 5000–5003, well apart from the low codes, while InTranTypeFlags uses
        /// the same names with bits 0x2000–0x10000.
        /// </summary>
        Ubt = 5000,
        Sot = 5001,
        Expense = 5002,
        Revenue = 5003,
        // AI40 の名前（別名・別の版の値）
        Do = Bu, Receipt = BuGroup, Expenditure = Mgr, NoInput = None,
        // A280 の名前（別名・別の版の値）
        BetweenAccount = Mgr, BetweenSection = Bu, SameSection = BuGroup, Self = None,
        /// <summary>入力した内部取引</summary>
        Input = 4000,
        // A250 の名前（別名・別の版の値）
        DisableHouse = 2500,
    }

    /// <summary>
    /// 事業間取引区分フラグ
    /// </summary>
    [System.Flags]
    public enum InTranTypeFlags
    {
        /// <summary>事業間取引区分フラグ</summary>
        [EnumFieldTextAttribute("設定なし")]
        None = 1,
        /// <summary>事業間取引区分フラグ</summary>
        [EnumFieldTextAttribute("@会計間@取引")]
        Mgr = 2,
        /// <summary>事業間取引区分フラグ</summary>
        [EnumFieldTextAttribute("@事業間@取引")]
        BuGroup = 4,
        /// <summary>事業間取引区分フラグ</summary>
        [EnumFieldTextAttribute("@事業間グループ内@@PscSpace@取引")]
        Bu = 8,
        // 他の版の名前 (N310/N810)
        Debit = 16, Loan = 32, Regist = 64,
        // 別の版の名前（A210）
        NoSetting = 128,
        Monthly = 256,
        Pay = 512,
        Settlement = 1024,
        // NH30 の名前（別名・別の版の値）
        Ubt = 0x2000,
        Sot = 0x4000,
        Expense = 0x8000,
        Revenue = 0x10000,
    }
}
