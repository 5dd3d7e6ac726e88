/*
 * Flat, cloneable slip row that combines a journal's header, rem part and both Dr and Cr sides in
 * one object, exposed through IDrCrKmkAndHojo and IDrCrKmk. Each side repeats the same set of
 * fields with a Dr or Cr prefix. ConvertJournalRowToSlipRow builds one from a BEJournalRow by
 * copying field by field, keeping the header and rem values in single properties shared by both
 * sides.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;

    public class BESlipRow : BusinessEntityBase, ICloneable, IDrCrKmkAndHojo, IDrCrKmk
    {
        /// <summary>
        /// Enum properties get explicit starting values here rather than their zero defaults: both
        /// sides start as NoTax, StampMode.None and BankTransferState.Calc, and InTranType and
        /// LineType start as None; numbers default to 0 and strings to null.
        /// </summary>
        public BESlipRow()
        {
            this.DrTaxCalcMode = TaxCalcMode.NoTax;
            this.DrStamp = StampMode.None;
            this.DrBankTransferState = BankTransferState.Calc;

            this.CrTaxCalcMode = TaxCalcMode.NoTax;
            this.CrStamp = StampMode.None;
            this.CrBankTransferState = BankTransferState.Calc;
            this.InTranType = InTranType.None;
            this.LineType = LineType.None;
        }

        /// <summary>
        /// Header fields from JournalHeaderId through JournalAllocationId come from BEJournalHeader
        /// during conversion.
        /// </summary>
        public int JournalHeaderId
        {
            get; set;
        }

        public int OrgId
        {
            get; set;
        }

        public int MgrId
        {
            get; set;
        }

        public IntDate Date
        {
            get; set;
        }

        public int Number
        {
            get; set;
        }

        public int JournalAllocationId
        {
            get; set;
        }

        /// <summary>
        /// Taken from the Dr side's LineNumber; the Cr side's line number is not read.
        /// </summary>
        public int LineNumber
        {
            get; set;
        }

        /// <summary>
        /// Dr fields from DrId through DrReserve3 each take the same-named value of DrJournalData,
        /// with DrId holding its Id.
        /// </summary>
        public int DrId
        {
            get; set;
        }

        public TaxCalcMode DrTaxCalcMode
        {
            get; set;
        }

        public int DrBuId
        {
            get; set;
        }

        public int DrKmkId
        {
            get; set;
        }

        public int DrHojoId
        {
            get; set;
        }

        public int DrShoId
        {
            get; set;
        }

        public int DrTaxClassId
        {
            get; set;
        }

        public int DrTaxKmkId
        {
            get; set;
        }

        /// <summary>
        /// DrMoney, DrTaxMoney and DrTaxOrgMoney are decimals copied as they are; conversion does
        /// no tax recalculation.
        /// </summary>
        public Decimal DrMoney
        {
            get; set;
        }

        public Decimal DrTaxMoney
        {
            get; set;
        }

        public Decimal DrTaxOrgMoney
        {
            get; set;
        }

        public StampMode DrStamp
        {
            get; set;
        }

        public BankTransferState DrBankTransferState
        {
            get; set;
        }

        public int DrReserve1
        {
            get; set;
        }

        public int DrReserve2
        {
            get; set;
        }

        public int DrReserve3
        {
            get; set;
        }

        /// <summary>
        /// Cr fields from CrId through CrReserve3 take the same-named values of CrJournalData in
        /// the same way as the Dr side.
        /// </summary>
        public int CrId
        {
            get; set;
        }

        public TaxCalcMode CrTaxCalcMode
        {
            get; set;
        }

        public int CrBuId
        {
            get; set;
        }

        public int CrKmkId
        {
            get; set;
        }

        public int CrHojoId
        {
            get; set;
        }

        public int CrShoId
        {
            get; set;
        }

        public int CrTaxClassId
        {
            get; set;
        }

        public int CrTaxKmkId
        {
            get; set;
        }

        public Decimal CrMoney
        {
            get; set;
        }

        public Decimal CrTaxMoney
        {
            get; set;
        }

        public Decimal CrTaxOrgMoney
        {
            get; set;
        }

        public StampMode CrStamp
        {
            get; set;
        }

        public BankTransferState CrBankTransferState
        {
            get; set;
        }

        public int CrReserve1
        {
            get; set;
        }

        public int CrReserve2
        {
            get; set;
        }

        public int CrReserve3
        {
            get; set;
        }

        /// <summary>
        /// RemId through Summary, apart from LineType, come from BEJournalRem, with RemId holding
        /// its Id.
        /// </summary>
        public int RemId
        {
            get; set;
        }

        public string Number1
        {
            get; set;
        }

        public string Number2
        {
            get; set;
        }

        /// <summary>
        /// LabelId and LabelString are copied independently; nothing here ties one to the other.
        /// </summary>
        public int LabelId
        {
            get; set;
        }

        public string LabelString
        {
            get; set;
        }

        public InTranType InTranType
        {
            get; set;
        }

        /// <summary>
        /// LineType comes from the Dr side's journal data, not from BEJournalRem, and the Cr side's
        /// LineType is ignored.
        /// </summary>
        public LineType LineType
        {
            get; set;
        }

        public string Summary
        {
            get; set;
        }

        /// <summary>
        /// Copies values from journalRow into a new row; nothing is validated or computed.
        /// journalRow and its JournalHeader, JournalRem, DrJournalData and CrJournalData must be
        /// non-null or a NullReferenceException is thrown. JournalRefMasterList has no counterpart
        /// in this class and is not carried over. The source row itself is left unchanged.
        /// </summary>
        public static BESlipRow ConvertJournalRowToSlipRow(BEJournalRow journalRow)
        {
            // Every enum default set by the constructor is overwritten here, since each enum
            // property is assigned from the source.
            return new BESlipRow
            {
                // BEJournalHeader -> BESlipRow
                JournalHeaderId = journalRow.JournalHeader.Id,
                OrgId = journalRow.JournalHeader.OrgId,
                Date = journalRow.JournalHeader.Date,
                MgrId = journalRow.JournalHeader.MgrId,
                Number = journalRow.JournalHeader.Number,
                JournalAllocationId = journalRow.JournalHeader.JournalAllocationId,
                LineNumber = journalRow.DrJournalData.LineNumber,
                // BEJournalRem -> BESlipRow
                RemId = journalRow.JournalRem.Id,
                Number1 = journalRow.JournalRem.Number1,
                Number2 = journalRow.JournalRem.Number2,
                LabelId = journalRow.JournalRem.LabelId,
                LabelString = journalRow.JournalRem.LabelString,
                InTranType = journalRow.JournalRem.InTranType,
                Summary = journalRow.JournalRem.Summary,
                // BEJournalData (Dr) -> BESlipRow
                DrId = journalRow.DrJournalData.Id,
                DrTaxCalcMode = journalRow.DrJournalData.TaxCalcMode,
                DrBuId = journalRow.DrJournalData.BuId,
                DrKmkId = journalRow.DrJournalData.KmkId,
                DrHojoId = journalRow.DrJournalData.HojoId,
                DrShoId = journalRow.DrJournalData.ShoId,
                DrTaxClassId = journalRow.DrJournalData.TaxClassId,
                DrTaxKmkId = journalRow.DrJournalData.TaxKmkId,
                DrMoney = journalRow.DrJournalData.Money,
                DrTaxMoney = journalRow.DrJournalData.TaxMoney,
                DrTaxOrgMoney = journalRow.DrJournalData.TaxOrgMoney,
                DrStamp = journalRow.DrJournalData.Stamp,
                DrBankTransferState = journalRow.DrJournalData.BankTransferState,
                DrReserve1 = journalRow.DrJournalData.Reserve1,
                DrReserve2 = journalRow.DrJournalData.Reserve2,
                DrReserve3 = journalRow.DrJournalData.Reserve3,
                // BEJournalData (Cr) -> BESlipRow
                CrId = journalRow.CrJournalData.Id,
                CrTaxCalcMode = journalRow.CrJournalData.TaxCalcMode,
                CrBuId = journalRow.CrJournalData.BuId,
                CrKmkId = journalRow.CrJournalData.KmkId,
                CrHojoId = journalRow.CrJournalData.HojoId,
                CrShoId = journalRow.CrJournalData.ShoId,
                CrTaxClassId = journalRow.CrJournalData.TaxClassId,
                CrTaxKmkId = journalRow.CrJournalData.TaxKmkId,
                CrMoney = journalRow.CrJournalData.Money,
                CrTaxMoney = journalRow.CrJournalData.TaxMoney,
                CrTaxOrgMoney = journalRow.CrJournalData.TaxOrgMoney,
                CrStamp = journalRow.CrJournalData.Stamp,
                CrBankTransferState = journalRow.CrJournalData.BankTransferState,
                CrReserve1 = journalRow.CrJournalData.Reserve1,
                CrReserve2 = journalRow.CrJournalData.Reserve2,
                CrReserve3 = journalRow.CrJournalData.Reserve3,
                LineType = journalRow.DrJournalData.LineType
            };
        }
    }
}
