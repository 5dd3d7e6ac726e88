/*
 * Holds an invoice's tax total and its per-category tax breakdowns in the tax accounting currency,
 * and validates them. Validate checks the total first and then the breakdown list. The list must
 * hold at least one entry, and each entry gets the same currency for its own Validate. A failure
 * surfaces either as a thrown EInvoiceException or as the first result whose Status is not Normal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 請求書税もの合計金額及び指示通貨によるレート情報（課税取引側通貨）
    /// </summary>
    public class BEDocumentTotalInTaxAccountingCurrency : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 請求書税金合計
        /// </summary>
        public decimal InvoiceTaxTotal { get; set; }

        /// <summary>
        /// 課税概要集計情報（課税取引側通貨）
        /// </summary>
        public List<BETaxBreakdownInTaxAccountingCurrency> TaxBreakdowns { get; set; } = new List<BETaxBreakdownInTaxAccountingCurrency>();

        public BusinessResult Validate(Currency taxAccountingCurrency)
        {
            // The lambdas run in list order, so the total is checked before any breakdown. Each
            // field value is also passed as its own tag.
            List<Func<BusinessResult>> checkItems = new List<Func<BusinessResult>>
            {
                () => ValidateInvoiceTaxTotal(this.InvoiceTaxTotal, true, this.InvoiceTaxTotal),
                () => ValidateTaxBreakdowns(this.TaxBreakdowns, true, this.TaxBreakdowns, taxAccountingCurrency)
            };

            foreach (Func<BusinessResult> validate in checkItems)
            {
                BusinessResult result = validate();
                // Stops at the first non-Normal result, so the later checks are skipped.
                if (result.Status != BusinessStatus.Normal)
                    return result;
            }
            return new BusinessResult();
        }

        /// <summary>
        /// 請求書税金合計のValidate
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        private static BusinessResult ValidateInvoiceTaxTotal(decimal target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 課税概要集計情報のValidate
        /// </summary>
        /// <param name="targets"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        private static BusinessResult ValidateTaxBreakdowns(List<BETaxBreakdownInTaxAccountingCurrency> targets, bool throwOnError, object tag, Currency taxAccountingCurrency)
        {
            // A null or empty list throws instead of returning a result, which makes at least one
            // breakdown mandatory.
            if (targets == null
                || targets.Count < 1)
                throw new EInvoiceException("必須項目が指定されていません。");

            foreach (BETaxBreakdownInTaxAccountingCurrency item in targets)
            {
                // Each breakdown is checked against the currency handed down from Validate, and
                // the first non-Normal result ends the loop.
                BusinessResult result = item.Validate(taxAccountingCurrency);
                if (result.Status != BusinessStatus.Normal)
                    return result;
            }
            return new BusinessResult();
        }
    }
}
