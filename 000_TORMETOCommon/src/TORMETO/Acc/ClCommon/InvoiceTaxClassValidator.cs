/*
 * Creates validators for invoice-system tax classes. A class counts as transitional when its
 * InvoiceTransitionalApplicableStartDate is not empty. BeforeEffectuation flags a transitional
 * class used on a date earlier than that start date. AfterEffectuation flags a slip that mixes
 * transitional and non-transitional taxable classes. Both resolve each tax class through
 * TaxRateTransitionPeriodValidator.GetTaxClass and ignore entries for which it returns null.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// インボイス制度の税区分を調べるものを作ります。インボイス制度の経過措置の税区分（InvoiceTransitionalApplicableStartDate を持つもの）を
    /// 経過措置の始まる日より前に指定していないか、1 つの伝票に経過措置の対象の税区分と対象外の課税の税区分が混在していないかを調べます。
    /// </summary>
    public static class InvoiceTaxClassValidator
    {
        /// <summary>
        /// インボイス制度の施行日より前に、インボイス制度の税区分が指定されていないかを調べます。
        /// </summary>
        public interface IValidateInvoiceTaxClassBeforeEffectuation
        {
            /// <summary>日付ではまだ使えないインボイス制度の税区分が指定されているか</summary>
            bool ContainsNewTaxClass(BEDealJournalElements elements, IntDate date, IInputSlipRefMasterContainer masterContainer);

            /// <summary>確かめるメッセージです。</summary>
            string CreateMessage(string dateCaption, KoyomiMode koyomiMode);
        }

        /// <summary>施行日より前にインボイス制度の税区分が指定されていないかを調べるものを作ります。</summary>
        public static IValidateInvoiceTaxClassBeforeEffectuation CreateBeforeEffectuationInvoiceTaxClassValidator(BEComp comp)
        {
            return new BeforeEffectuation();
        }

        /// <summary>伝票（日付 date）に経過措置の対象・対象外の税区分が混在していないかを調べるものを作ります。</summary>
        public static IValidateInvoiceTaxClassAfterEffectuation CreateAfterEffectuationInvoiceTaxClassValidator(IntDate date)
        {
            return new AfterEffectuation(date);
        }

        private static bool IsTransitional(BETaxClass taxClass)
        {
            // Any non-empty start date marks the class as transitional; the date value itself is
            // compared only in BeforeEffectuation.
            return !taxClass.InvoiceTransitionalApplicableStartDate.IsEmpty();
        }

        private sealed class BeforeEffectuation : IValidateInvoiceTaxClassBeforeEffectuation
        {
            public bool ContainsNewTaxClass(BEDealJournalElements elements, IntDate date, IInputSlipRefMasterContainer masterContainer)
            {
                BETaxClass taxClass = TaxRateTransitionPeriodValidator.GetTaxClass(elements, masterContainer);
                // A missing tax class, a non-transitional class or an empty date all yield false.
                // For a class whose start date is D, any date earlier than D is flagged and D
                // itself is accepted.
                return taxClass != null && IsTransitional(taxClass) && !date.IsEmpty() && date < taxClass.InvoiceTransitionalApplicableStartDate;
            }

            public string CreateMessage(string dateCaption, KoyomiMode koyomiMode)
            {
                // Only dateCaption is inserted; koyomiMode does not affect the text.
                return string.Format("{0}がインボイス制度の施行日より前の明細に、インボイス制度の経過措置の税区分が指定されています。", dateCaption);
            }
        }

        private sealed class AfterEffectuation : IValidateInvoiceTaxClassAfterEffectuation
        {
            private readonly IntDate m_Date;

            public AfterEffectuation(IntDate date)
            {
                m_Date = date;
            }

            public bool ContainsInconsistentTaxClass(List<BEDealReceivedJournal> journals, IInputSlipRefMasterContainer masterContainer)
            {
                // A null list is treated as empty. Both the main and the matching side of every
                // journal are checked, and zero-rate classes are dropped, so only taxable classes
                // count toward a mix.
                var taxClasses = (journals ?? new List<BEDealReceivedJournal>())
                    .SelectMany(journal => new[] { journal.MainElements, journal.MatchElements })
                    .Select(elements => TaxRateTransitionPeriodValidator.GetTaxClass(elements, masterContainer))
                    .Where(taxClass => taxClass != null && taxClass.Rate != 0M)
                    .ToList();
                // True only when both kinds are present: for example, one transitional and one
                // ordinary taxable class gives true, while all transitional or all ordinary gives
                // false.
                return taxClasses.Any(IsTransitional) && taxClasses.Any(taxClass => !IsTransitional(taxClass));
            }

            public string CreateMessage()
            {
                return "1つの伝票に経過措置の対象の課税区分と対象外の課税区分が混在しています。";
            }
        }
    }
}
