/*
 * Creates validators used during a tax rate change to catch journal lines whose tax class does not
 * fit the line's date. Both validators look up the line's tax class through GetTaxClass and
 * compare the date with that class's StartDate or EndDate. The factories return new instances that
 * hold no state.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 消費税率の改正の移行期間の税区分を調べるものを作ります。税区分の使用期間（StartDate～EndDate）と日付を比べ、
    /// 施行日より前に使い始める前の税区分、施行日以後に使用期間を過ぎた改正前の税区分（改正後の税区分 RevisedId を持つもの）を見つけます。
    /// </summary>
    public static class TaxRateTransitionPeriodValidator
    {
        /// <summary>施行日より前に新しい税区分が指定されていないかを調べるものを作ります。</summary>
        public static IValidateTaxClassBeforeEffectuation CreateBeforeEffectuationTaxClassValidator(BEComp comp)
        {
            return new BeforeEffectuation();
        }

        /// <summary>施行日以後に改正前の税区分が指定されていないかを調べるものを作ります。</summary>
        public static IValidateTaxClassAfterEffectuation CreateAfterEffectuationTaxClassValidator(BEComp comp)
        {
            return new AfterEffectuation();
        }

        /// <summary>明細の税区分（なければ null）</summary>
        internal static BETaxClass GetTaxClass(BEDealJournalElements elements, IInputSlipRefMasterContainer masterContainer)
        {
            // A tax class ID of 0 counts as no tax class, as does a missing line or master
            // container. Any of these makes both checks return false.
            if (elements == null || elements.TaxClassId == 0 || masterContainer == null)
            {
                return null;
            }
            return masterContainer.GetTaxClass(elements.TaxClassId);
        }

        private sealed class BeforeEffectuation : IValidateTaxClassBeforeEffectuation
        {
            public bool ContainsNewTaxClass(BEDealJournalElements elements, IntDate date, IInputSlipRefMasterContainer masterContainer)
            {
                BETaxClass taxClass = GetTaxClass(elements, masterContainer);
                // Flags a line only when both dates are set and the line's date falls strictly
                // before StartDate, so a line dated on StartDate itself passes.
                return taxClass != null && !taxClass.StartDate.IsEmpty() && !date.IsEmpty() && date < taxClass.StartDate;
            }

            public string CreateMessage(string dateCaption, KoyomiMode koyomiMode)
            {
                return string.Format("{0}が税率改正の施行日より前の明細に、施行日から使う税区分が指定されています。", dateCaption);
            }
        }

        private sealed class AfterEffectuation : IValidateTaxClassAfterEffectuation
        {
            public bool ContainsOldTaxClass(BEDealJournalElements elements, IntDate date, DrCrMode drCrMode, IInputSlipRefMasterContainer masterContainer)
            {
                BETaxClass taxClass = GetTaxClass(elements, masterContainer);
                // Only classes with a nonzero RevisedId count as old. The line is flagged when its
                // date is strictly after EndDate, so a line dated on EndDate passes.
                return taxClass != null && taxClass.RevisedId != 0 && !taxClass.EndDate.IsEmpty() && !date.IsEmpty() && taxClass.EndDate < date;
            }

            public string CreateMessage(string dateCaption, KoyomiMode koyomiMode)
            {
                return string.Format("{0}が税率改正の施行日以後の明細に、改正前の税率の税区分が指定されています。", dateCaption);
            }
        }
    }
}
