/*
 * Represents one tax category line of the breakdown in the tax accounting currency: an amount, its
 * tax category and a rate. Validate runs the amount, category and rate checks in that order and
 * returns the first result whose Status is not Normal. The amount check depends on the currency
 * the caller passes in. BEDocumentTotalInTaxAccountingCurrency passes the same currency to every
 * breakdown. The JPY rule is raised as an EInvoiceException rather than returned as a result.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 課税概要課税明細情報（課税取引側通貨）
    /// </summary>
    public class BETaxBreakdownInTaxAccountingCurrency : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 金額
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 課税分類
        /// </summary>
        public EInvoiceTAXCategory TAXCategory { get; set; } = EInvoiceTAXCategory.Standard;

        /// <summary>
        /// 税率
        /// </summary>
        public decimal Rate { get; set; }

        // Captionの定義
        public const string TAXCategoryCaption = "課税分類";

        /// <summary>
        /// 課税概要課税明細情報（課税取引側通貨）をValidateする。
        /// </summary>
        /// <param name="taxAccountingCurrency"></param>
        public BusinessResult Validate(Currency taxAccountingCurrency)
        {
            // Only the amount check receives taxAccountingCurrency, and each value is also passed
            // as its own tag.
            List<Func<BusinessResult>> checkItems = new List<Func<BusinessResult>>
            {
                () => ValidateAmount(this.Amount, true, this.Amount, taxAccountingCurrency),
                () => ValidateTAXCategory(this.TAXCategory, true, this.TAXCategory),
                () => ValidateRate(this.Rate, true, this.Rate)
            };

            foreach (Func<BusinessResult> validate in checkItems)
            {
                BusinessResult result = validate();
                // The first non-Normal result is returned at once, and the remaining checks are
                // not run.
                if (result.Status != BusinessStatus.Normal)
                    return result;
            }
            return new BusinessResult();
        }

        /// <summary>
        /// 金額をValidateする。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <param name="taxAccountingCurrency"></param>
        private static BusinessResult ValidateAmount(decimal target, bool throwOnError, object tag, Currency taxAccountingCurrency)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
            });

            // [aligned-ibr-jp-06]-Tax category tax amount (ibt-117) with currency code JPY and tax category tax amount in accounting currency (ibt-190) shall not have decimal.
            if (taxAccountingCurrency == Currency.JPY)
            {
                // Only for JPY is the amount passed to DecimalTool.ValidateDecimalLength with a
                // length of 0. A false result throws, so the loop in Validate never receives this
                // failure as a returned result.
                if (!DecimalTool.ValidateDecimalLength(target, 0))
                    throw new EInvoiceException("[aligned-ibr-jp-06]-Tax category tax amount (ibt-117) with currency code JPY and tax category tax amount in accounting currency (ibt-190) shall not have decimal.");
            }

            return result;
        }

        /// <summary>
        /// 課税分類をValidateする。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        private static BusinessResult ValidateTAXCategory(EInvoiceTAXCategory target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
                // null または空文字チェック
                EntityValidator.CheckNull(target, TAXCategoryCaption, tag);
                // The category is checked with EntityValidator both for null and as a member of
                // EInvoiceTAXCategory, labelled with TAXCategoryCaption.
                EntityValidator.CheckEnum(target, typeof(EInvoiceTAXCategory), TAXCategoryCaption, tag);
            });
            return result;
        }

        /// <summary>
        /// 税率をValidateする。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        private static BusinessResult ValidateRate(decimal target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();
            // ValidateItemHelper gets an empty action here, so this class applies no rule to the
            // rate.
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }
    }
}
