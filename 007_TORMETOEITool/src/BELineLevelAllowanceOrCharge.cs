/*
 * Holds a line-level allowance or charge: amounts, a percentage, a reason text and a reason type
 * with its string code. Validate runs five checks in order and returns the first non-success
 * result. Only the reason-type check does real work. It verifies the enum through the helper and
 * then requires the enum and stored code to match, throwing EInvoiceException otherwise. The
 * reason type and code are changed together only through SetReasonType or SetReasonTypeCode.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    public class BELineLevelAllowanceOrCharge : BusinessEntityBase, ICloneable
    {
        public const string ReasonTypeCaption = "請求理由タイプ";

        public decimal Amount { get; set; }

        public decimal BaseAmount { get; set; }

        public decimal Percentage { get; set; }

        public string Reason { get; set; }

        /// <summary>
        /// Private setters keep this enum and ReasonTypeCode paired. The code stays empty until a
        /// setter runs, so the combination check depends on a setter having been called with a
        /// matching value.
        /// </summary>
        public AllowanceOrChargeType ReasonType { get; private set; }

        public string ReasonTypeCode { get; private set; } = string.Empty;

        public BusinessResult Validate(bool isAllowance)
        {
            // Deferred checks in precedence order; the loop stops at the first failure.
            var results = new List<Func<BusinessResult>>();
            {
                results.Add(() => ValdateAmount(Amount, true, Amount));
                results.Add(() => ValidateBaseAmount(BaseAmount, true, BaseAmount));
                results.Add(() => ValidatePercentage(Percentage, true, Percentage));
                results.Add(() => ValidateReason(Reason, true, Reason));
                results.Add(() => ValidateReasonType(ReasonType, ReasonTypeCode, true, ReasonType));
            }

            foreach (var result in results)
            {
                var validationResult = result();
                if (validationResult.Status != BusinessStatus.Success)
                {
                    return validationResult;
                }
            }

            return new BusinessResult();
        }

        private static BusinessResult ValdateAmount(decimal target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                ;
            });

            return result;
        }

        private static BusinessResult ValidateBaseAmount(decimal target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                ;
            });

            return result;
        }

        private static BusinessResult ValidatePercentage(decimal target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                ;
            });

            return result;
        }

        private static BusinessResult ValidateReason(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                ;
            });

            return result;
        }

        /// <summary>
        /// The enum checks run through ValidateItemHelper, and any exception from them propagates.
        /// </summary>
        private static BusinessResult ValidateReasonType(AllowanceOrChargeType target, string targetCode, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(target, ReasonTypeCaption, tag);
                EntityValidator.CheckEnum(target, typeof(AllowanceOrChargeType), ReasonTypeCaption, tag);
            });

            // This combination check runs outside the helper, so it applies whatever throwOnError
            // is. A mismatch is thrown as an exception, not returned as a result.
            if (!EInvoiceEnumTool.ValidateAllowanceOrChargeTypeCombination(target, targetCode))
            {
                throw new EInvoiceException("想定外の値が指定されています。");
            }

            return result;
        }

        /// <summary>
        /// NotSupported is ignored so that an existing pair is not overwritten. Otherwise the enum
        /// is set and its code is fetched from the tool.
        /// </summary>
        public void SetReasonType(AllowanceOrChargeType target)
        {
            if (target == AllowanceOrChargeType.NotSupported)
            {
                return;
            }

            ReasonType = target;
            ReasonTypeCode = EInvoiceEnumTool.GetAllowanceOrChargeTypeCode(target).BusinessValue;
        }

        /// <summary>
        /// If the lookup fails, nothing changes.
        /// </summary>
        internal void SetReasonTypeCode(string targetCode)
        {
            var result = EInvoiceEnumTool.GetAllowanceOrChargeType(targetCode);
            if (result.Status != BusinessStatus.Success)
            {
                return;
            }

            ReasonType = result.BusinessValue;
            // A code that maps to NotSupported is stored exactly as given, keeping the raw value.
            // A recognised code is replaced by the tool's code for the resolved enum.
            ReasonTypeCode = result.BusinessValue == AllowanceOrChargeType.NotSupported ? targetCode : EInvoiceEnumTool.GetAllowanceOrChargeTypeCode(result.BusinessValue).BusinessValue;
        }
    }
}
