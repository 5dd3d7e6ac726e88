using TORMETO.BaseFramework;
using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力帳票表種別
    /// </summary>
    [Flags]
    public enum OutputSheetTypeFlags
    {
        /// <summary>指定なし(検索条件の既定値)</summary>
        None = 0,
        /// <summary>
        /// 貸借対照表
        /// </summary>
        [EnumFieldText("貸借対照表")]
        BS = 1,
        /// <summary>
        /// 正味財産増減計算書
        /// </summary>
        [EnumFieldText("正味財産増減計算書")]
        NV = 2,
        /// <summary>
        /// 収支計算書
        /// </summary>
        [EnumFieldText("収支計算書")]
        IE = 4,
        /// <summary>
        /// 正味財産増減計算書（ストック式）
        /// </summary>
        [EnumFieldText("正味財産増減計算書（ストック式）")]
        NVS = 8,
        /// <summary>
        /// 正味財産増減計算書（フロー式）
        /// </summary>
        [EnumFieldText("正味財産増減計算書（フロー式）")]
        NVF = 16,
        /// <summary>
        /// 事業活動計算書
        /// </summary>
        [EnumFieldText("事業活動計算書")]
        PL = 32,
        /// <summary>
        /// 製造原価明細書
        /// </summary>
        [EnumFieldText("製造原価明細書")]
        CR = 64,
        /// <summary>
        /// 販売費及び一般管理費明細書
        /// </summary>
        [EnumFieldText("販売費及び一般管理費明細書")]
        SG = 128,
        /// <summary>
        /// 授産事業費用明細書
        /// </summary>
        [EnumFieldText("授産事業費用明細書")]
        VB = 256,
        /// <summary>
        /// 資金収支計算書
        /// </summary>
        [EnumFieldText("資金収支計算書")]
        FIE = 512,
        /// <summary>
        /// 仕訳チェックリスト
        /// </summary>
        [EnumFieldText("仕訳チェックリスト")]
        CheckList = 1024,
        /// <summary>
        /// 一覧形式
        /// </summary>
        [EnumFieldText("一覧形式")]
        ListStyle = 2048,
        /// <summary>
        /// 伝票発行
        /// </summary>
        [EnumFieldText("伝票発行")]
        Slip = 4096,
        /// <summary>None の別名</summary>
        NoType = None,
        /// <summary>BS(貸借対照表)の別名</summary>
        BalanceSheet = BS,
        /// <summary>PL(損益計算書)の別名</summary>
        ProfitLossStatement = PL,
        /// <summary>CR(製造原価報告書)の別名</summary>
        ManufacturingCostReport = CR,
        /// <summary>SG(販売費及び一般管理費)の別名</summary>
        GeneralSellingAndAdministrativeExpense = SG,
        /// <summary>損益一覧表</summary>
        ProfitLossList = 1 << 13,
        /// <summary>原価一覧表</summary>
        ManufacturingCostList = 1 << 14,
        /// <summary>経費一覧表</summary>
        ExpensesList = 1 << 15,
        /// <summary>受取手形</summary>
        ReceivableBillStatementBook = 1 << 16,
        /// <summary>支払手形</summary>
        DebtBillStatementBook = 1 << 17,
        /// <summary>割引手形</summary>
        ReceivableDiscountBillStatementBook = 1 << 18,
        /// <summary>裏書手形</summary>
        ReceivableEndorsementBillStatementBook = 1 << 19,
        /// <summary>表紙</summary>
        Cover = 1 << 20,
        /// <summary>株主資本等変動計算書</summary>
        StatementOfChangesInNetAssets = 1 << 21,
        /// <summary>個別注記表</summary>
        NonConsolidatedNotesToTheFinancialStatements = 1 << 22,
        /// <summary>変動損益計算書</summary>
        FractionalProfitLoss = 1 << 23,
        /// <summary>損益分岐点図表</summary>
        BreakEvenPointGraph = 1 << 24,
        /// <summary>電子記録債権</summary>
        ReceivableElectronicRecordedDebtStatementBook = 1 << 25,
        /// <summary>電子記録債務</summary>
        DebtElectronicRecordedDebtStatementBook = 1 << 26,
        /// <summary>割引電子記録債権</summary>
        ReceivableDiscountElectronicRecordedDebtStatementBook = 1 << 27,
        /// <summary>裏書電子記録債権</summary>
        ReceivableEndorsementElectronicRecordedDebtStatementBook = 1 << 28
    }
}
