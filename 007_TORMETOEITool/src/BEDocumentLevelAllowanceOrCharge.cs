/*
 * Models one document-level allowance or charge: amounts, percentage, tax category and rate, a
 * free-text reason, and a reason type paired with its code. ReasonType and ReasonTypeCode have
 * private setters and are filled only through SetReasonType or, during deserialization,
 * SetReasonTypeCode, both of which look the pair up with EInvoiceEnumTool. Validate(isAllowance)
 * runs eight checks in order and returns the first result whose status is not Succeeded. The enum
 * checks go through ValidateItemHelper, while the reason pair check and the tax category/rate
 * combination check throw EInvoiceException directly. isAllowance only chooses allowance or charge
 * wording in the combination error messages.
 */
using System;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 請求レベルでの割引または追加料金。
    /// </summary>
    public class BEDocumentLevelAllowanceOrCharge : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 課税分類のキャプション。
        /// </summary>
        public const string TAXCategoryCaption = "課税分類";

        /// <summary>
        /// 請求理由タイプのキャプション。
        /// </summary>
        public const string ReasonTypeCaption = "請求理由タイプ";

        /// <summary>
        /// 金額。
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 基準金額。
        /// </summary>
        public decimal BaseAmount { get; set; }

        /// <summary>
        /// 割引率または料金。
        /// </summary>
        public decimal Percentage { get; set; }

        /// <summary>
        /// 課税分類コード。
        /// </summary>
        public EInvoiceTAXCategory TAXCategory { get; set; } = EInvoiceTAXCategory.Standard;

        /// <summary>
        /// 割引または追加料金の税率。
        /// </summary>
        public decimal TAXRate { get; set; }

        /// <summary>
        /// 請求理由または請求理由コード。
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// 請求理由コード。
        /// </summary>
        public string ReasonTypeCode { get; private set; } = string.Empty;

        /// <summary>
        /// 請求理由。
        /// </summary>
        public AllowanceOrChargeType ReasonType { get; private set; }

        /// <summary>
        /// バリデートを行う。
        /// </summary>
        /// <param name="isAllowance"></param>
        /// <returns></returns>
        public BusinessResult Validate(bool isAllowance)
        {
            // Amount, BaseAmount, Percentage, TAXRate and Reason pass no checks to
            // ValidateItemHelper. The constraints that apply are the tax category enum, the reason
            // type pair, and the category/rate combination that comes last.
            Func<BusinessResult>[] validations = new Func<BusinessResult>[]
            {
                () => ValidateAmount(this.Amount, true, this.Amount),
                () => ValidateBaseAmount(this.BaseAmount, true, this.BaseAmount),
                () => ValidatePercentage(this.Percentage, true, this.Percentage),
                () => ValidateTAXCategory(this.TAXCategory, true, this.TAXCategory),
                () => ValidateTAXRate(this.TAXRate, true, this.TAXRate),
                () => ValidateReason(this.Reason, true, this.Reason),
                () => ValidateReasonType(this.ReasonType, this.ReasonTypeCode, true, this.ReasonType),
                () => ValidateCombinationOfTAXCategoryAndTAXRate(this.TAXCategory, this.TAXRate, isAllowance)
            };

            // Returns the first result that is not Succeeded; exceptions from the reason pair or
            // combination checks leave Validate directly.
            foreach (Func<BusinessResult> validation in validations)
            {
                BusinessResult result = validation();
                if (result.Status != BusinessStatus.Succeeded)
                {
                    return result;
                }
            }

            return new BusinessResult();
        }

        static BusinessResult ValidateAmount(decimal target, bool throwOnError, object tag)
        {
            BusinessResult managedResult = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }

        static BusinessResult ValidateBaseAmount(decimal target, bool throwOnError, object tag)
        {
            BusinessResult managedResult = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }

        static BusinessResult ValidatePercentage(decimal target, bool throwOnError, object tag)
        {
            BusinessResult managedResult = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }

        static BusinessResult ValidateTAXCategory(EInvoiceTAXCategory target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            // Checks CheckNull and then CheckEnum against typeof(EInvoiceTAXCategory). There is no
            // catch here, so whatever ValidateItemHelper throws reaches Validate untranslated.
            ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(target, TAXCategoryCaption, tag);
                EntityValidator.CheckEnum(target, typeof(EInvoiceTAXCategory), TAXCategoryCaption, tag);
            });

            return result;
        }

        static BusinessResult ValidateTAXRate(decimal target, bool throwOnError, object tag)
        {
            BusinessResult managedResult = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }

        static BusinessResult ValidateReason(string target, bool throwOnError, object tag)
        {
            BusinessResult managedResult = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }

        static BusinessResult ValidateReasonType(AllowanceOrChargeType target, string targetCode, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            // The enum part mirrors the tax category check, using the reason type caption.
            ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(target, ReasonTypeCaption, tag);
                EntityValidator.CheckEnum(target, typeof(AllowanceOrChargeType), ReasonTypeCaption, tag);
            });

            // Runs after and outside ValidateItemHelper, so throwOnError has no effect on it. Any
            // type/code pair that EInvoiceEnumTool rejects always throws EInvoiceException with
            // the Japanese message meaning an unexpected value was specified.
            if (!EInvoiceEnumTool.ValidateAllowanceOrChargeTypeCombination(target, targetCode))
            {
                throw new EInvoiceException("想定外の値が指定されています。");
            }

            return result;
        }

        /// <summary>
        /// 課税分類コード、課税分類単位税率の組み合わせのバリデート。
        /// </summary>
        /// <param name="targetCategory">課税分類コード。</param>
        /// <param name="targetRate">課税分類単位税率。（％）</param>
        /// <param name="isAllowance">割引有無。</param>
        /// <returns></returns>
        private static BusinessResult ValidateCombinationOfTAXCategoryAndTAXRate(EInvoiceTAXCategory targetCategory, decimal targetRate, bool isAllowance)
        {
            // Only Exempt, FreeExport and OutsideScope restrict the rate, each to exactly zero.
            // Standard, which is the default, and any other category fall through with any rate.
            // Decimal equality ignores scale, so 0.00 passes while 0.01 throws.
            switch (targetCategory)
            {
                case EInvoiceTAXCategory.Exempt:
                    if (targetRate != decimal.Zero)
                    {
                        // Example: Exempt with rate 10 and isAllowance true throws the e-06
                        // allowance message; with isAllowance false it throws the e-07 charge
                        // message.
                        throw new EInvoiceException(isAllowance ?
                            "[aligned-ibrp-e-06]-In a Document level allowance (ibg-20) where the Document level allowance tax category code (ibt-95) is \"Exempt from tax\", the Document level allowance tax rate (ibt-96) MUST be 0 (zero)." :
                            "[aligned-ibrp-e-07]-In a Document level charge (ibg-21) where the Document level charge tax category code (ibt-102) is \"Exempt from tax\", the Document level charge tax rate (ibt-103) MUST be 0 (zero).");
                    }
                    break;
                case EInvoiceTAXCategory.FreeExport:
                    if (targetRate != decimal.Zero)
                    {
                        // Export follows the same pattern with the g-06 and g-07 messages.
                        throw new EInvoiceException(isAllowance ?
                            "[aligned-ibrp-g-06]-In a Document level allowance (ibg-20) where the Document level allowance tax category code (ibt-95) is \"Export\" the Document level allowance tax rate (ibt-96) MUST be 0 (zero)." :
                            "[aligned-ibrp-g-07]-In a Document level charge (ibg-21) where the Document level charge tax category code (ibt-102) is \"Export\" the Document level charge tax rate (ibt-103) MUST be 0 (zero).");
                    }
                    break;
                case EInvoiceTAXCategory.OutsideScope:
                    // TAXRate is a non-nullable decimal, so an absent rate is represented by zero
                    // here, and only a non-zero value triggers the o-06 or o-07 message.
                    if (targetRate != decimal.Zero)
                    {
                        throw new EInvoiceException(isAllowance ?
                            "[aligned-ibrp-o-06]-A Document level allowance (ibg-20) where tax category code (ibt-95) is \"Not subject to tax\" MUST not contain a Document level allowance tax rate (ibt-96)." :
                            "[aligned-ibrp-o-07]-A Document level charge (ibg-21) where the tax category code (ibt-102) is \"Not subject to tax\" MUST not contain a Document level charge tax rate (ibt-103).");
                    }
                    break;
            }
            // Reached when the rate is zero for the three restricted categories, or when the
            // category is any other value.
            return new BusinessResult();
        }

        /// <summary>
        /// 型指定による請求理由をセットする。
        /// </summary>
        /// <param name="target"></param>
        public void SetReasonType(AllowanceOrChargeType target)
        {
            // NotSupported is ignored and leaves both ReasonType and ReasonTypeCode as they were,
            // so a code stored earlier by SetReasonTypeCode is not overwritten.
            if (target == AllowanceOrChargeType.NotSupported)
            {
                return;
            }

            this.ReasonType = target;
            // The code is derived from the type, so the two properties form the pair that
            // ValidateReasonType later checks with EInvoiceEnumTool.
            this.ReasonTypeCode = EInvoiceEnumTool.GetAllowanceOrChargeTypeCode(target).BusinessValue;
        }

        /// <summary>
        /// 文字指定による請求理由をセットする。
        /// </summary>
        /// <remarks>
        /// デシリアライズで指定する。
        /// この後でReasonTypeにセットする。
        /// </remarks>
        /// <param name="targetCode"></param>
        internal void SetReasonTypeCode(string targetCode)
        {
            // If the lookup fails, both properties are left unchanged and nothing is reported to
            // the caller.
            BusinessResult<AllowanceOrChargeType> getResult = EInvoiceEnumTool.GetAllowanceOrChargeType(targetCode);
            if (getResult.Status != BusinessStatus.Succeeded)
            {
                return;
            }

            this.ReasonType = getResult.BusinessValue;

            // For NotSupported, the incoming text itself is stored as the code, so the original
            // value is kept.
            if (getResult.BusinessValue == AllowanceOrChargeType.NotSupported)
            {
                this.ReasonTypeCode = targetCode;
            }
            else
            {
                // Otherwise the stored code is the one EInvoiceEnumTool maps the type back to,
                // which can differ in form from the text that was passed in.
                this.ReasonTypeCode = EInvoiceEnumTool.GetAllowanceOrChargeTypeCode(getResult.BusinessValue).BusinessValue;
            }
        }
    }
}
