namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力帳票のフォームを示す列挙体
    /// </summary>
    /// <remarks>
    /// そのままJPalのdocType属性に投入できる設計
    /// これを変更する場合は、呼出元の出力インターフェイスパターンをチェックすること
    /// </remarks>
    public enum OutputFormFlags
    {
        /// <summary> なし </summary>
        None = 0,
        /// <summary> 表紙 </summary>
        Cover = 1,
        /// <summary> 貸借対照表 </summary>
        BS = 2,
        /// <summary> 正味財産増減計算書 </summary>
        NV = 3,
        /// <summary> 収支計算書 </summary>
        IE = 4,
        /// <summary> キャッシュ・フロー計算書 </summary>
        CF = 5,
        /// <summary> 正味財産増減計算書（ストック式） </summary>
        NVS = 6,
        /// <summary> 正味財産増減計算書（フロー式） </summary>
        NVF = 7,
        /// <summary> 事業活動計算書 </summary>
        PL = 8,
        /// <summary> 製造原価明細書 </summary>
        CR = 9,
        /// <summary> 販売費及び一般管理費明細書 </summary>
        SG = 10,
        /// <summary> 授産事業費用明細書 </summary>
        VB = 11,
        /// <summary> 資金収支計算書 </summary>
        FIE = 12,
        /// <summary> 活動計算書 </summary>
        IB = 13,
        /// <summary> 事業活動内訳計算書 </summary>
        IBI = 14,
        /// <summary> 財産目録内訳計算書 </summary>
        FIB = 15,
        /// <summary> 正味財産増減計算書（簡便） </summary>
        BNV = 16,
        /// <summary> 損益計算書（子会社） </summary>
        JPL = 17,
        /// <summary> 正味財産増減計算書（子会社） </summary>
        INV = 18,

        /// <summary> 硬貨内訳 </summary>
        Denominations = 19,
        /// <summary> 一覧 </summary>
        List = 20,
        /// <summary> 仕訳 </summary>
        JournalSlip = 21,
        /// <summary> 月範囲式（弥生形式） </summary>
        MonthRange = 22,
        /// <summary> 用紙切替式／一枚物（弥生形式） </summary>
        CutPaper = 23,
        /// <summary> 連続式（弥生形式） </summary>
        ContinuousPaper = 24,
        /// <summary> 予算（年）／収支予算書</summary>
        BudgetYear = 25,
        /// <summary> 予算（月）／月次予算対比表</summary>
        BudgetMonth = 26,
    }
}
