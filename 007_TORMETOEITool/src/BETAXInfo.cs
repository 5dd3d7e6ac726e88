using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 税情報
    /// </summary>
    public class BETAXInfo : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 課税分類
        /// </summary>
        public EInvoiceTAXCategory TAXCategory { get; set; } = EInvoiceTAXCategory.Standard;

        /// <summary>
        /// 税率
        /// </summary>
        public decimal TAXRate { get; set; }

        /// <summary>
        /// 単位あたり税額
        /// </summary>
        public decimal UnitTAX { get; set; }

        /// <summary>
        /// 税区分
        /// </summary>
        public string TaxScheme { get; set; } = "VAT";

        /// <summary>
        /// 課税分類用の引数名称
        /// </summary>
        public const string TAXCategoryCaption = "税情報の課税分類";

        /// <summary>
        /// The category and rate combination check runs last, after the single-field checks on
        /// category, rate, unit tax and scheme have passed.
        /// </summary>
        public BusinessResult Validate()
        {
            List<Func<BusinessResult>> checkItems = new List<Func<BusinessResult>>
            {
                () => ValidateTAXCategory(this.TAXCategory, true, this.TAXCategory),
                () => ValidateTAXRate(this.TAXRate, true, this.TAXRate),
                () => ValidateUnitTAX(this.UnitTAX, true, this.UnitTAX),
                () => ValidateTaxScheme(this.TaxScheme, true, this.TaxScheme),
                () => ValidateCombinationOfTAXCategoryAndTAXRate(this.TAXCategory, this.TAXRate)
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
        /// 課税分類チェック
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private static BusinessResult ValidateTAXCategory(EInvoiceTAXCategory target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    // null または空文字チェック
                    EntityValidator.CheckNull(target, TAXCategoryCaption, tag);
                    EntityValidator.CheckEnum(target, typeof(EInvoiceTAXCategory), TAXCategoryCaption, tag);
                });
            }
            catch (Exception ex)
            {
                // Null and invalid-enum failures are reported as a missing ibt-151 tax category.
                // Any other exception is rethrown.
                if (ex is TormetoBENullException || ex is TormetoBEEnumException)
                {
                    // 以下は必須エラーとして扱う。
                    // The Invoiced item TAX category code (ibt-151) MUST be present.
                    throw new EInvoiceException("The Invoiced item TAX category code (ibt-151) MUST be present.");
                }
                throw;
            }
            return result;
        }

        /// <summary>
        /// 税率チェック
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private static BusinessResult ValidateTAXRate(decimal target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 単位あたり税額チェック
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private static BusinessResult ValidateUnitTAX(decimal target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 税区分情報チェック
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private static BusinessResult ValidateTaxScheme(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            // A null or empty scheme passes this check. Any other value must compare equal to VAT
            // or GST under standard collation, or ibr-cl-27 is thrown.
            ValidateItemHelper(throwOnError, () =>
            {
                // 税区分情報
                // [ibr-cl-27]-The Tax scheme code (ibt-167) shall be from list of allowed tax schemes.
                if (!string.IsNullOrEmpty(target) &&
                    StringTool.Compare(target, "VAT", DatabaseCollationType.Standard) != 0 &&
                    StringTool.Compare(target, "GST", DatabaseCollationType.Standard) != 0)
                    throw new EInvoiceException("[ibr-cl-27]-The Tax scheme code (ibt-167) shall be from list of allowed tax schemes.");
            });

            return result;
        }

        /// <summary>
        /// 以下はエラーにすることに決定。
        /// 課税分類が「非課税」、「輸出」、「課税対象外」の場合、税率がゼロ以外の場合はエラーとする。
        /// </summary>
        /// <param name="targetCategory"></param>
        /// <param name="targetRate"></param>
        private static BusinessResult ValidateCombinationOfTAXCategoryAndTAXRate(EInvoiceTAXCategory targetCategory, decimal targetRate)
        {
            // Exempt, FreeExport and OutsideScope require a line rate of exactly zero. Other
            // categories accept any rate, including zero.
            switch (targetCategory)
            {
                case EInvoiceTAXCategory.Exempt:
                    // [aligned-ibrp-e-05]-In an Invoice line (ibg-25) where the Invoiced item tax category code (ibt-151) is "Exempt from tax",
                    // the Invoiced item tax rate (ibt-152) MUST be 0 (zero).
                    if (targetRate != 0)
                        throw new EInvoiceException("[aligned-ibrp-e-05]-In an Invoice line (ibg-25) where the Invoiced item tax category code (ibt-151) is \"Exempt from tax\", the Invoiced item tax rate (ibt-152) MUST be 0 (zero).");
                    break;
                case EInvoiceTAXCategory.FreeExport:
                    // [aligned-ibrp-g-05]-In an Invoice line (ibg-25) where the Invoiced item tax category code (ibt-151) is "Export"
                    // the Invoiced item tax rate (ibt-152) MUST be 0 (zero).
                    if (targetRate != 0)
                        throw new EInvoiceException("[aligned-ibrp-g-05]-In an Invoice line (ibg-25) where the Invoiced item tax category code (ibt-151) is \"Export\" the Invoiced item tax rate (ibt-152) MUST be 0 (zero).");
                    break;
                case EInvoiceTAXCategory.OutsideScope:
                    // [aligned-ibrp-o-05]-An Invoice line (ibg-25) where the tax category code (ibt-151) is "Not subject to tax" MUST not contain an Invoiced item tax rate (ibt-152).
                    if (targetRate != 0)
                        throw new EInvoiceException("[aligned-ibrp-o-05]-An Invoice line (ibg-25) where the tax category code (ibt-151) is \"Not subject to tax\" MUST not contain an Invoiced item tax rate (ibt-152).");
                    break;
                default:
                    // 考慮する必要ないと考える
                    break;

            }
            return new BusinessResult();
        }
    }

}
