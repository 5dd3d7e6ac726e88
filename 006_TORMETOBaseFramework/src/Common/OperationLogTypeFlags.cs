/*
 * Selects a set of operation-log kinds as single bits. The names match a subset of
 * OperationLogType, but the numbers do not: Report is 19 as a kind and 0x8 as a flag. Record
 * edits, logon and similar kinds have no bit here.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 操作ログの種類の組み合わせです。
    /// </summary>
    [Flags]
    public enum OperationLogTypeFlags
    {
        None = 0,
        Operation = 0x1,
        System = 0x2,
        UI = 0x4,
        Report = 0x8,
        XMLExport = 0x10,
        Workflow = 0x20,
        Voucher = 0x40,
        Trade = 0x80,
        Budget = 0x100,
        BudgetActual = 0x200,
        Account = 0x400,
        JuridicalPerson = 0x800,
        Authorize = 0x1000,
        PayEveRequest = 0x2000,
        PayEveResult = 0x4000,
        PIPBulkIn = 0x8000,
        ESCYBulkIn = 0x10000,
        ESCYBulkOut = 0x20000,
        IFUploadAccountIn = 0x40000,
        IFUploadAccountOut = 0x80000,
        IFUploadJournal = 0x100000,
        IFUploadCustomer = 0x200000,
        IFUploadVendor = 0x400000,
        IFDownloadAccount = 0x800000,
        IFDownloadJournal = 0x1000000,
        IFDownloadCustomer = 0x2000000,
        IFDownloadVendor = 0x4000000,
        /// <summary>
        /// ORs all 27 single-bit flags, bits 0 through 26, giving 0x7FFFFFF; a new flag would take
        /// 0x8000000 and must be added here too.
        /// </summary>
        All = Operation | System | UI | Report | XMLExport | Workflow | Voucher | Trade | Budget | BudgetActual | Account | JuridicalPerson | Authorize | PayEveRequest | PayEveResult | PIPBulkIn | ESCYBulkIn | ESCYBulkOut | IFUploadAccountIn | IFUploadAccountOut | IFUploadJournal | IFUploadCustomer | IFUploadVendor | IFDownloadAccount | IFDownloadJournal | IFDownloadCustomer | IFDownloadVendor,
    }
}
