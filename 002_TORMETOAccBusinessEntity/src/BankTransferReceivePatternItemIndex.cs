/*
 * Gives the position of each transfer-destination pattern element, from 0 for HojoCode to 19 for
 * EDIInformation in declaration order. Inserting a member shifts every later value.
 */
using System;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 振込先パターンの各要素の Index 列挙体です。
    /// </summary>
    public enum BankTransferReceivePatternItemIndex {
        HojoCode = 0,
        HojoName,
        OverWriteMode,
        Name,
        Furigana,
        BankAccountCode,
        BankAccountName,
        BankCode,
        BankName,
        BankBranchCode,
        BankBranchName,
        AccountNumber,
        AccountKind,
        TransferMode,
        BurdenMode,
        BorderMoney,
        IndentificationType,
        CustomerCode1,
        CustomerCode2,
        EDIInformation,
    }
}
