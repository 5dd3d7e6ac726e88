/*
 * Fills in the money and tax amounts on a received journal's main and match elements, changing the
 * journal passed in and returning that same instance. Calc_Simple gives both sides the whole deal
 * money and prices each side's tax on its own. Calc_Invoice builds a TargetDealData snapshot for
 * one tax-breakdown line and derives the main-side amounts from it. It then prices the match side
 * from the main side's total and writes each pair back to the element chosen by income or
 * expenditure.
 */
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClTools.ValidationCheck;
using TORMETO.Acc.BusinessEntity;
using static TORMETO.Acc.BusinessEntity.BEJournalTool;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;
using System.Linq;

namespace TORMETO.Acc.Client.Journal.AI40
{
    public static class JournalAmountCalcTool
    {
        /// <summary>
        /// Both sides get the same base money, which is the whole deal money rather than one
        /// breakdown line. Tax is priced per side from that side's own tax class, calc mode and
        /// Kmk/Hojo/Sho ids, so the two TaxMoney values can differ.
        /// </summary>
        public static BEDealReceivedJournal Calc_Simple(BEDealReceivedJournal beDealReceivedJournal, IInputSlipRefMasterContainer masterContainer)
        {
            var beDealData = beDealReceivedJournal.BEDealData;
            var mainElements = beDealReceivedJournal.MainElements;
            var matchElements = beDealReceivedJournal.MatchElements;

            mainElements.Money = beDealData.Money;
            mainElements.TaxMoney = CalcTaxMoney(mainElements.TaxClassId, beDealData.Money, mainElements.TaxCalcMode, mainElements.KmkId, mainElements.HojoId, mainElements.ShoId, masterContainer);
            matchElements.Money = beDealData.Money;
            matchElements.TaxMoney = CalcTaxMoney(matchElements.TaxClassId, beDealData.Money, matchElements.TaxCalcMode, matchElements.KmkId, matchElements.HojoId, matchElements.ShoId, masterContainer);

            return beDealReceivedJournal;
        }

        /// <summary>
        /// targetLineNumber picks one entry of BEDealData.TaxBreakdownList. If no entry matches,
        /// the breakdown money and tax fall back to 0 and every derived amount starts from 0.
        /// </summary>
        public static BEDealReceivedJournal Calc_Invoice(IncomeExpenditureType incomeExpenditureType, int targetLineNumber, BEDealReceivedJournal beDealReceivedJournal, IReferenceMaster referenceMaster)
        {
            // Main is MainElements when the mode is Dr and MatchElements when it is Cr;
            // TargetDealData and the write-back below both use this mapping.
            var mainCalcMode = GetMainCalcMode(incomeExpenditureType);
            var targetDealData = new TargetDealData(mainCalcMode, beDealReceivedJournal, targetLineNumber, referenceMaster);

            var dealMoney = GetDealMoney(targetDealData);
            var dealTaxMoney = GetTaxMoney(targetDealData);

            // The main total must be computed before the match amounts, because the match side is
            // priced from it rather than from the breakdown.
            var mainTaxMoney = GetMainTaxMoney(targetDealData, dealTaxMoney);
            var mainMoney = GetMainMoney(targetDealData, dealMoney, dealTaxMoney);
            var mainTotalAmount = GetMainTotalAmount(targetDealData, dealMoney, dealTaxMoney);

            // Worked case: expenditure, main side OutSide with a nonzero rate, breakdown 1000 with
            // 100 tax, not a tax row. Main money is 1100, main tax 100 and total 1100. If the
            // match side is InSide with a nonzero rate, its tax is priced on 1100 and its money is
            // 1100 minus that tax; otherwise match money is 1100 and match tax 0.
            var matchTaxMoney = GetMatchTaxMoney(targetDealData, mainTotalAmount, referenceMaster);
            var matchMoney = GetMatchMoney(targetDealData, mainTotalAmount, matchTaxMoney);

            // For income (Cr) the main values land on MatchElements, which is the element
            // TargetDealData read them from, so each pair goes back to its own side.
            beDealReceivedJournal.MainElements.Money = mainCalcMode == DrCrMode.Dr ? mainMoney : matchMoney;
            beDealReceivedJournal.MainElements.TaxMoney = mainCalcMode == DrCrMode.Dr ? mainTaxMoney : matchTaxMoney;
            beDealReceivedJournal.MatchElements.Money = mainCalcMode == DrCrMode.Cr ? mainMoney : matchMoney;
            beDealReceivedJournal.MatchElements.TaxMoney = mainCalcMode == DrCrMode.Cr ? mainTaxMoney : matchTaxMoney;

            return beDealReceivedJournal;
        }

        private static DrCrMode GetMainCalcMode(IncomeExpenditureType incomeExpenditureType)
        {
            // Only Income selects Cr; every other IncomeExpenditureType value falls to Dr.
            return incomeExpenditureType == IncomeExpenditureType.Income ? DrCrMode.Cr : DrCrMode.Dr;
        }

        private static decimal GetTaxMoney(TargetDealData targetDealData)
        {
            return targetDealData.BEDealTaxBreakdown?.TaxMoney ?? 0M;
        }

        private static decimal GetDealMoney(TargetDealData targetDealData)
        {
            return targetDealData.BEDealTaxBreakdown?.Money ?? 0M;
        }

        /// <summary>
        /// Main tax is carried only in OutSide or InSide mode with a nonzero rate. A tax class that
        /// cannot be resolved counts as rate 0.
        /// </summary>
        private static decimal GetMainTaxMoney(TargetDealData targetDealData, decimal dealTaxMoney)
        {
            if ((TaxCalcMode.OutSide == targetDealData.MainTaxCalcMode) ||
                (TaxCalcMode.InSide == targetDealData.MainTaxCalcMode))
            {
                if (targetDealData.MainTaxRate != 0M)
                {
                    return dealTaxMoney;
                }
            }
            return 0M;
        }

        private static decimal GetMainMoney(TargetDealData targetDealData, decimal dealMoney, decimal dealTaxMoney)
        {
            // OutSide adds the breakdown tax to its money (1000 + 100 = 1100), while InSide takes
            // the money as it is.
            if (TaxCalcMode.OutSide == targetDealData.MainTaxCalcMode)
            {
                return dealMoney + dealTaxMoney;
            }
            else if (TaxCalcMode.InSide == targetDealData.MainTaxCalcMode)
            {
                return dealMoney;
            }
            else
            {
                // In any other mode an ordinary row keeps the breakdown money. A tax row instead
                // books the breakdown tax as its money, or 0 when the main rate is 0.
                if (false == targetDealData.IsTaxRow)
                {
                    return dealMoney;
                }
                else
                {
                    if (targetDealData.MainTaxRate == 0M)
                    {
                        return 0M;
                    }
                    else
                    {
                        return dealTaxMoney;
                    }
                }
            }
        }

        private static decimal GetMainTotalAmount(TargetDealData targetDealData, decimal dealMoney, decimal dealTaxMoney)
        {
            // On a tax row the whole match side is zeroed: total, match tax and match money.
            if (targetDealData.IsTaxRow)
            {
                return 0M;
            }
            else
            {
                return dealMoney + dealTaxMoney;
            }
        }

        private static decimal GetMatchTaxMoney(TargetDealData targetDealData, decimal mainTotalAmount, IReferenceMaster referenceMaster)
        {
            if (targetDealData.IsTaxRow)
            {
                return 0M;
            }
            else
            {
                if (((TaxCalcMode.OutSide == targetDealData.MatchTaxCalcMode) || (TaxCalcMode.InSide == targetDealData.MatchTaxCalcMode)) &&
                        targetDealData.MatchTaxRate != 0M)
                {
                    // Always priced as OutSide on mainTotalAmount, using the match tax class and
                    // round mode. The match side's own calc mode only decides whether any tax
                    // applies.
                    return JournalCommonTools.CalcTaxMoney(mainTotalAmount, targetDealData.MatchTaxClass,
                        TaxCalcMode.OutSide, targetDealData.MatchRoundMode, referenceMaster.Comp);
                }
                else
                {
                    return 0M;
                }
            }
        }

        private static decimal GetMatchMoney(TargetDealData targetDealData, decimal mainTotalAmount, decimal matchTaxMoney)
        {
            if (targetDealData.IsTaxRow)
            {
                return 0M;
            }
            else
            {
                // InSide takes the computed tax out of the total. Every other mode keeps the full
                // total, and its tax is whatever GetMatchTaxMoney returned.
                if (TaxCalcMode.InSide == targetDealData.MatchTaxCalcMode)
                {
                    return mainTotalAmount - matchTaxMoney;
                }
                else// Comp/OutSide
                {
                    return mainTotalAmount;
                }
            }
        }

        /// <summary>
        /// Everything the Calc_Invoice helpers read, resolved once from the journal and reference
        /// master, with main and match already mapped to the Dr/Cr-chosen elements.
        /// </summary>
        private class TargetDealData
        {// ■消費税判定 -------------------------------------------------- 
            public bool IsTaxRow { get; set; }
            #region 伝票データ系
            public decimal DealDataMoney { get; set; }
            public BEDealTaxBreakdown BEDealTaxBreakdown { get; set; }
            #endregion
            #region 主科目系
            public TaxCalcMode MainTaxCalcMode { get; set; }
            public decimal MainTaxRate { get; set; }
            public TaxRoundType MainRoundMode { get; set; }
            #endregion
            #region マッチング科目系
            public TaxCalcMode MatchTaxCalcMode { get; set; }
            public BETaxClass MatchTaxClass { get; set; }
            public decimal MatchTaxRate { get; set; }
            public decimal MatchInvoiceDeductionRate { get; set; }
            public TaxRoundType MatchRoundMode { get; set; }
            #endregion

            public TargetDealData(DrCrMode useMainCalcMode, BEDealReceivedJournal beDealReceivedJournal, int targetLineNumber, IReferenceMaster referenceMaster)
            {// ■伝票データ系 -------------------------------------------
                #region 伝票データ
                this.DealDataMoney = beDealReceivedJournal.BEDealData.Money;
                #endregion
                #region 主科目系
                // Both selections must use the same mode, or one element would be read as both
                // sides.
                var mainElements = (useMainCalcMode == DrCrMode.Dr) ? beDealReceivedJournal.MainElements : beDealReceivedJournal.MatchElements;
                #endregion
                #region マッチング科目系
                var matchElements = (useMainCalcMode == DrCrMode.Cr) ? beDealReceivedJournal.MainElements : beDealReceivedJournal.MatchElements;
                #endregion
                // The row counts as a tax row if either side's Kmk is a consumption tax Kmk.
                this.IsTaxRow = JournalCommonTools.IsConsumptionTaxKmk(referenceMaster.GetKmk(mainElements.KmkId)) ||
                                    JournalCommonTools.IsConsumptionTaxKmk(referenceMaster.GetKmk(matchElements.KmkId));
                // ■主科目系 -----------------------------------------------
                this.MainTaxCalcMode = mainElements.TaxCalcMode;
                this.MainTaxRate = referenceMaster.GetTaxClass(mainElements.TaxClassId)?.Rate ?? 0M;
                var mainHojoSimple = this.GetHojoSimple(mainElements, referenceMaster);
                // Round mode comes from the Kmk, the Hojo-level record picked by GetHojoSimple,
                // and the company default.
                this.MainRoundMode = JournalCommonTools.GetTaxRoundMode(referenceMaster.GetKmk(mainElements.KmkId), this.ConvertHojoSimpleToHojo(mainHojoSimple), referenceMaster.Comp.TaxRoundMode);
                // ■マッチング科目系 -----------------------------------------
                this.MatchTaxCalcMode = matchElements.TaxCalcMode;
                this.MatchTaxClass = referenceMaster.GetTaxClass(matchElements.TaxClassId);
                this.MatchTaxRate = referenceMaster.GetTaxClass(matchElements.TaxClassId)?.Rate ?? 0M;
                this.MatchInvoiceDeductionRate = referenceMaster.GetTaxClass(matchElements.TaxClassId)?.InvoiceTransitionalApplicableDeductionRate ?? 1;
                var matchHojoSimple = this.GetHojoSimple(matchElements, referenceMaster);
                this.MatchRoundMode = JournalCommonTools.GetTaxRoundMode(referenceMaster.GetKmk(matchElements.KmkId), this.ConvertHojoSimpleToHojo(matchHojoSimple), referenceMaster.Comp.TaxRoundMode);
                // ■伝票データ系 -------------------------------------------
                this.BEDealTaxBreakdown = beDealReceivedJournal.BEDealData.TaxBreakdownList.Where(item => item.LineNumber == targetLineNumber).FirstOrDefault();
            }

            private BEHojoSimple GetHojoSimple(BEDealJournalElements elements, IReferenceMaster referenceMaster)
            {
                // The Sho record is used only when ShoId is positive and its round mode is
                // defined. Otherwise the Hojo record for KmkId/HojoId is returned, so a Sho
                // without a round mode defers to its Hojo.
                if (0 < elements.ShoId)
                {
                    var shoSimple = referenceMaster.GetSho(elements.HojoId, elements.ShoId);
                    if (shoSimple.TaxRoundMode != TaxRoundType.UndefinedNone)
                    {
                        return shoSimple;
                    }
                }
                return referenceMaster.GetHojo(elements.KmkId, elements.HojoId);
            }

            private BEHojo ConvertHojoSimpleToHojo(BEHojoSimple hojoSimple)
            {
                // Copies only the round mode into a new BEHojo for GetTaxRoundMode; a null input
                // gives null.
                BEHojo hojo = null;
                if (null != hojoSimple)
                {
                    hojo = new BEHojo()
                    {
                        TaxRoundMode = hojoSimple.TaxRoundMode
                    };
                }
                return hojo;
            }
        }

    }
}
