using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 課税概要課税明細情報
    /// </summary>
    public class BETaxBreakdown : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 税課税基準金額
        /// </summary>
        public decimal TaxableAmount { get; set; }

        /// <summary>
        /// 税額
        /// </summary>
        public decimal TaxAmount { get; set; }

        /// <summary>
        /// 課税分類
        /// </summary>
        public EInvoiceTAXCategory TAXCategory { get; set; } = EInvoiceTAXCategory.Standard;

        /// <summary>
        /// 税率
        /// </summary>
        public decimal TaxRate { get; set; }

        // Captionの定義
        public const string TAXCategoryCaption = "課税分類";

        /// <summary>
        /// 課税概要課税明細情報をValidateする。
        /// </summary>
        /// <param name="invoiceCurrency"></param>
        public BusinessResult Validate(Currency invoiceCurrency)
        {
            // The category and amount combination check and the range check run after the
            // single-field checks. A JPY amount with decimals therefore fails on aligned-ibr-jp-06
            // before any rule that compares fields.
            List<Func<BusinessResult>> checkItems = new List<Func<BusinessResult>>
            {
                () => ValidateTaxableAmount(this.TaxableAmount, true, this.TaxableAmount),
                () => ValidateTaxAmount(this.TaxAmount, true, this.TaxAmount, invoiceCurrency),
                () => ValidateTAXCategory(this.TAXCategory, true, this.TAXCategory),
                () => ValidateTaxRate(this.TaxRate, true, this.TaxRate),
                () => ValidateCombinationOfTAXCategoryAndTaxAmount(this.TAXCategory, this.TaxAmount),
                () => ValidateTaxAmountValue(this.TaxAmount, this.TaxableAmount, this.TaxRate)
            };

            foreach (Func<BusinessResult> validate in checkItems)
            {
                BusinessResult result = validate();
                if (result.Status != BusinessStatus.Normal)
                    return result;
            }
            return new BusinessResult();
        }

        /// <summary>
        /// 課税基準金額をValidateする。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        private static BusinessResult ValidateTaxableAmount(decimal target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 税額をValidateする。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        private static BusinessResult ValidateTaxAmount(decimal target, bool throwOnError, object tag, Currency invoiceCurrency)
        {
            BusinessResult result = new BusinessResult();

            // The helper is given an empty action, so this call performs no check. The only check
            // on the amount is the currency-dependent one below.
            ValidateItemHelper(throwOnError, () =>
            {
            });

            // [aligned-ibr-jp-06]-Tax category tax amount (ibt-117) with currency code JPY and tax category tax amount in accounting currency (ibt-190) shall not have decimal.
            if (invoiceCurrency == Currency.JPY)
            {
                // A decimal length of 0 means that any fractional digit fails for JPY. For
                // example, 1000 passes and 1000.5 throws. Other currencies skip this check.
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
        private static BusinessResult ValidateTaxRate(decimal target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 以下はエラーにする。
        /// 課税分類が「非課税」、「輸出」、「課税対象外」の場合は、税額は必ず「ゼロ」
        /// その他の課税分類の場合は、「ゼロ」以外の入力も認める
        /// </summary>
        /// <param name="targetCategory"></param>
        /// <param name="targetTaxAmount"></param>
        private static BusinessResult ValidateCombinationOfTAXCategoryAndTaxAmount(EInvoiceTAXCategory targetCategory, decimal targetTaxAmount)
        {
            // Only Exempt, FreeExport and OutsideScope require a tax amount of exactly zero. Every
            // other category accepts any amount here.
            switch (targetCategory)
            {
                case EInvoiceTAXCategory.Exempt:
                    // [aligned-ibrp-e-09]-The tax category tax amount (ibt-117) In a tax breakdown (ibg-23) where the tax category code (ibt-118) equals "Exempt from tax" MUST equal 0 (zero).
                    if (targetTaxAmount != 0)
                        throw new EInvoiceException("[aligned-ibrp-e-09]-The tax category tax amount (ibt-117) In a tax breakdown (ibg-23) where the tax category code (ibt-118) equals \"Exempt from tax\" MUST equal 0 (zero).");
                    break;
                case EInvoiceTAXCategory.FreeExport:
                    // [aligned-ibrp-g-09]-The tax category tax amount (ibt-117) in a tax breakdown (ibg-23) where the tax category code (ibt-118) is "Export" MUST be 0 (zero).
                    if (targetTaxAmount != 0)
                        throw new EInvoiceException("[aligned-ibrp-g-09]-The tax category tax amount (ibt-117) in a tax breakdown (ibg-23) where the tax category code (ibt-118) is \"Export\" MUST be 0 (zero).");
                    break;
                case EInvoiceTAXCategory.OutsideScope:
                    // [aligned-ibrp-o-09]-The tax category tax amount (ibt-117) in a tax breakdown (ibg-23) where the tax category code (ibt-118) is "Not subject to tax" MUST be 0 (zero).
                    if (targetTaxAmount != 0)
                        throw new EInvoiceException("[aligned-ibrp-o-09]-The tax category tax amount (ibt-117) in a tax breakdown (ibg-23) where the tax category code (ibt-118) is \"Not subject to tax\" MUST be 0 (zero).");
                    break;
                default:
                    // 考慮する必要ないと考える
                    break;
            }
            return new BusinessResult();
        }

        /// <summary>
        /// [aligned-ibrp-051-jp]-Tax category tax amount (ibt-117) = tax category taxable amount (ibt-116) x (tax category rate (ibt-119) / 100), rounded to integer. The rounded result amount shall be between the floor and the ceiling..
        /// ※チェックロジックとしては、計算結果は切り上げと切り捨てで計算を行い、指定された値の数値がその計算結果内に入っているかどうか
        /// </summary>
        /// <param name="target"></param>
        /// <param name="taxableAmount"></param>
        /// <param name="rate"></param>
        private static BusinessResult ValidateTaxAmountValue(decimal target, decimal taxableAmount, decimal rate)
        {
            // A rate of 0 skips the range check completely, so any tax amount passes this rule
            // when the rate is zero.
            if (rate != 0)
            {
                // Absolute values are compared, so credit amounts with a negative sign are checked
                // against the same floor and ceiling as positive ones.
                decimal taxAmount = Math.Abs(target);
                decimal amount = Math.Abs(taxableAmount);
                // The rate is a percentage and is divided by 100 first. For example, taxable 1234
                // at rate 10 gives 123.4, which gives a floor of 123 and a ceiling of 124, so only
                // 123 or 124 passes.
                decimal floorValue = TaxTool.Calculate(amount, rate / 100, TaxCalcMode.Exclusive, TaxRoundType.Floor);
                decimal ceilValue = TaxTool.Calculate(amount, rate / 100, TaxCalcMode.Exclusive, TaxRoundType.Ceiling);
                // Both bounds are inclusive. When the product is already an integer, the floor
                // equals the ceiling, and only that exact value is accepted.
                if (taxAmount < floorValue || taxAmount > ceilValue)
                    throw new EInvoiceException("[aligned-ibrp-051-jp]-Tax category tax amount (ibt-117) = tax category taxable amount (ibt-116) x (tax category rate (ibt-119) / 100), rounded to integer. The rounded result amount shall be between the floor and the ceiling..");
            }
            return new BusinessResult();
        }

        /// <summary>
        /// Both amounts are truncated to integers. Running this before Validate means the JPY
        /// decimal check will not reject these two fields.
        /// </summary>
        internal void RoundDownAmountItem()
        {
            TaxableAmount = DecimalTool.RoundDownToInteger(TaxableAmount);
            TaxAmount = DecimalTool.RoundDownToInteger(TaxAmount);
        }
    }
}
