/*
 * Holds the filter values for choosing bank transfer request form rows: a transfer id, an output
 * condition, a calculation date range, a MgrBu condition, account and day values, a transfer state
 * with a flag that says whether to apply it, and Hojo id, code and code-to-Kmk-code collections.
 * Copying and cloning go through BusinessEntityBase.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;

    [Serializable]
    internal class BEBankTransferRequestFormCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public int BankTransferId { get; set; }
        public TransferOutputCondition TransferOutputCondition { get; set; }
        public IntDate CalcDateFrom { get; set; }
        public IntDate CalcDateTo { get; set; }
        public MgrBuCondition MgrBu { get; set; }
        public int BankAccount { get; set; }
        public int CloseDay { get; set; }
        public int PaymentDay { get; set; }
        public bool PreviousArea { get; set; }
        public bool UseBankTransferState { get; set; }
        public BankTransferState BankTransferState { get; set; }
        public List<int> HojoUnionIdList { get; set; }
        public List<string> HojoCodeList { get; set; }
        /// <summary>
        /// Keys are Hojo codes and each value is a list of Kmk code strings; as a Dictionary, it
        /// allows each key only once.
        /// </summary>
        public Dictionary<string, List<string>> HojoCodeKmkCodeList { get; set; }

        /// <summary>
        /// The three collections start empty rather than null, so callers can add to them or
        /// iterate them without a null check.
        /// </summary>
        public BEBankTransferRequestFormCondition()
        {
            HojoUnionIdList = new List<int>();
            HojoCodeList = new List<string>();
            HojoCodeKmkCodeList = new Dictionary<string, List<string>>();
        }

        public void CopyTo(BEBankTransferRequestFormCondition obj)
        {
            base.CopyTo(obj);
        }

        public BEBankTransferRequestFormCondition Clone()
        {
            return (BEBankTransferRequestFormCondition)base.Clone();
        }

        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        public bool Validate()
        {
            return true;
        }
    }
}
