/*
 * Kind of an operation-log entry. Many names are aliases that share one value, so comparisons
 * treat them as the same kind, and ToString on a shared value may return any of its names. The
 * values run contiguously from 0 to 47, with ImportExport alone at 3000.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 操作ログの種類です。
    /// </summary>
    public enum OperationLogType
    {
        Other = 0,
        NotApplicable = Other,
        /// <summary>
        /// C, Insert and AddRecord all store as 1.
        /// </summary>
        Create = 1,
        C = Create,
        Insert = Create,
        AddRecord = Create,
        Modify = 2,
        Update = Modify,
        EditRecord = Modify,
        Write = Modify,
        ChangeCode = Modify,
        /// <summary>
        /// Delete, D, DeleteRecord and the EB file deletion below all store as 3.
        /// </summary>
        Erase = 3,
        Delete = Erase,
        D = Erase,
        DeleteRecord = Erase,
        Install = 4,
        RestoreOrRecover = 5,
        SessionLogOn = 6,
        Logon = SessionLogOn,
        SystemLogOn = 7,
        Logoff = 8,
        SelectDataArea = 9,
        ChangePassword = 10,
        Disable = 11,
        Clear = 12,
        Configure = 13,
        Authorize = 14,
        Advanced = 15,
        Operation = 16,
        System = 17,
        UI = 18,
        Report = 19,
        XMLExport = 20,
        Workflow = 21,
        Voucher = 22,
        Trade = 23,
        ProcessStarted = 24,
        ProcessEnded = 25,
        Budget = 26,
        BudgetActual = 27,
        Account = 28,
        JuridicalPerson = 29,
        PayEveRequest = 30,
        PayEveResult = 31,
        PIPBulkIn = 32,
        ESCYBulkIn = 33,
        ESCYBulkOut = 34,
        IFUploadAccountIn = 35,
        IFUploadAccountOut = 36,
        IFUploadJournal = 37,
        IFUploadCustomer = 38,
        IFUploadVendor = 39,
        IFDownloadAccount = 40,
        IFDownloadJournal = 41,
        IFDownloadCustomer = 42,
        IFDownloadVendor = 43,
        // e-invoice registration (part 007): application executed / withdrawn, and its other operations
        Other0 = Other,
        /// <summary>
        /// Other1 is a new value, 44, while Other0 just aliases Other, 0.
        /// </summary>
        Other1 = 44,
        ExecuteApplication = 45,
        DeleteApplication = 46,
        /// <summary>
        /// Execution logs as ExecuteApplication, 45.
        /// </summary>
        Execution = ExecuteApplication,
        // received e-invoices (part 007): receiving and changing the received e-invoices (payables)
        MstEInvoicePayment = 47,
        // output of a document (print, PDF, file)
        OUTPUT = Report,
        EBファイル削除 = Erase,
        /// <summary>
        /// Print and OUTPUT both store as Report, 19.
        /// </summary>
        Print = Report,
        // 過年度実績（N150）
        ModifyPastZan = Modify, CompManage = Configure,
        // NH30 の名前（別名・別の版の値）
        Change = Modify,
        // AI40 の名前（別名・別の版の値）
        /// <summary>取り込み・書き出し</summary>
        ImportExport = 3000,
        // S6800 の名前（別名・別の版の値）
        /// <summary>発生記録請求データの作成（書き出し）</summary>
        S6800_DemandData_Create = ImportExport,
        // S6700 の名前（別名・別の版の値）：総合振込データの作成、EB ソフトへの出力
        PrintCreate = ImportExport,
        /// <summary>
        /// S6800_DemandData_Create, PrintCreate and Export all share 3000, far outside the
        /// contiguous range.
        /// </summary>
        Export = ImportExport,
    }
}
