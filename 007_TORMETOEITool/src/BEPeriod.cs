/*
 * Holds an optional start and end date for either an invoicing period or an invoice line period,
 * and validates them. The isInvoiceLinePeriod flag only selects which rule-coded message is
 * thrown. Validate first requires at least one date, then requires the end not to precede the
 * start when both are set; both checks throw EInvoiceException rather than returning a failed
 * result. MaxDate and MinDate give the later and the earlier of the two dates.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Entity;

namespace TORMETO.EITool
{
    public class BEPeriod : BusinessEntityBase, ICloneable
    {
        #region 項目名称用定数

        /// <summary>項目名：開始日</summary>
        public const string StartDateCaption = "開始日";

        /// <summary>項目名：終了日</summary>
        public const string EndDateCaption = "終了日";
        #endregion
        #region プロパティ

        /// <summary>
        /// 開始日(BT-157)
        /// </summary>
        public IntDate StartDate { get; set; } = IntDate.Empty;

        /// <summary>
        /// 終了日(BT-158)
        /// </summary>
        public IntDate EndDate { get; set; } = IntDate.Empty;

        #endregion

        #region 入力チェック

        /// <summary>入力チェック</summary>
        /// <param name="isInvoiceLinePeriod">明細行の一部品目に使われている場合はtrue</param>
        public BusinessResult Validate(bool isInvoiceLinePeriod = false)
        {
            foreach (var validator in new List<Func<BusinessResult>> {
                () => ValidateExistence(StartDate, EndDate, isInvoiceLinePeriod),
                () => ValidateCombinationOfStartAndEnd(StartDate, EndDate, isInvoiceLinePeriod),
            })
            {
                var result = validator.Invoke();
                if (result.Status != BusinessStatus.Succeeded)
                {
                    return result;
                }
            }
            return new BusinessResult();
        }

        private static BusinessResult ValidateExistence(IntDate startDate, IntDate endDate, bool isInvoiceLinePeriod)
        {
            // IntDate.Empty marks an unset date. One set date is enough, so a period with only a
            // start or only an end passes.
            if (startDate.IsEmpty() && endDate.IsEmpty())
            {
                throw new EInvoiceException(isInvoiceLinePeriod
                    ? "[ibr-co-20]-If Invoice line period (ibg-26) is used, the Invoice line period start date (ibt-134) or the Invoice line period end date (ibt-135) MUST be filled, or both."
                    : "[ibr-co-19]-If Invoicing period (ibg-14) is used, the Invoicing period start date (ibt-073) or the Invoicing period end date (ibt-074) MUST be filled, or both.");
            }
            return new BusinessResult();
        }

        private static BusinessResult ValidateCombinationOfStartAndEnd(IntDate startDate, IntDate endDate, bool isInvoiceLinePeriod)
        {
            BusinessResult result = new BusinessResult();

            // The order check applies only when both dates are set. Equal dates pass because only
            // a strictly earlier end is rejected.
            if (!startDate.IsEmpty() && !endDate.IsEmpty() && endDate < startDate)
            {
                throw new EInvoiceException(isInvoiceLinePeriod
                    ? "[ibr-030]-If both Invoice line period start date (ibt-134) and Invoice line period end date (ibt-135) are given then the Invoice line period end date (ibt-135) MUST be later or equal to the Invoice line period start date (ibt-134)."
                    : "[ibr-029]-If both Invoicing period start date (ibt-073) and Invoicing period end date (ibt-074) are given then the Invoicing period end date (ibt-074) MUST be later or equal to the Invoicing period start date (ibt-073).");
            }
            return result;
        }
        #endregion

        internal IntDate MaxDate
        {
            get
            {
                // Both empty yields Empty. When only one date is set, the result depends on how
                // IntDate orders Empty against a real date. For two set dates the later one wins,
                // and when they are equal StartDate is returned.
                if (StartDate.IsEmpty() && EndDate.IsEmpty())
                {
                    return IntDate.Empty;
                }
                return (EndDate > StartDate) ? EndDate : StartDate;
            }
        }
        internal IntDate MinDate
        {
            get
            {
                // Works like MaxDate but picks the earlier date, and equal dates return EndDate,
                // which is the same value.
                if (StartDate.IsEmpty() && EndDate.IsEmpty())
                {
                    return IntDate.Empty;
                }
                return (StartDate < EndDate) ? StartDate : EndDate;
            }
        }
    }
}
