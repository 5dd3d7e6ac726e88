/*
 * Holds payment card details, a primary account number and a holder name, and validates the
 * account number before the holder name. The account number must be non-null, non-empty, and
 * within the length bounds 4 and 6. Only a length failure is translated into an EInvoiceException
 * with the aligned-ibrp-017 rule text. Null, empty or any other exception is rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    public class BEPaymentCardInfo : BusinessEntityBase, ICloneable
    {
        public const string PrimaryAccountNumberCaption = "支払カード番号";

        /// <summary>
        /// Defaults to an empty string, so an untouched instance is caught by the empty check
        /// rather than the null check.
        /// </summary>
        public string PrimaryAccountNumber { get; set; } = string.Empty;

        public string HolderName { get; set; }

        public BusinessResult Validate()
        {
            // Deferred checks in precedence order; the account number failure, if any, is reported
            // before the holder name is looked at.
            var results = new List<Func<BusinessResult>>();
            {
                results.Add(() => ValidatePrimaryAccountNumber(PrimaryAccountNumber, true, PrimaryAccountNumber));
                results.Add(() => ValidateHolderName(HolderName, true, HolderName));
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
        private static BusinessResult ValidatePrimaryAccountNumber(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, PrimaryAccountNumberCaption, tag);
                    EntityValidator.CheckEmpty(target, PrimaryAccountNumberCaption, tag);
                    // This comes after the null and empty checks. A value rejected by either of
                    // them surfaces with that check's exception, not with the aligned-ibrp-017
                    // message.
                    EntityValidator.CheckLengthRange(target, 4, 6);
                });
            }
            catch (Exception ex)
            {
                // Only the length exception is rewrapped; the catch rethrows everything else as
                // is.
                if (ex is TormetoBEStringLengthException)
                {
                    throw new EInvoiceException("[aligned-ibrp-017]-The last 4 to 6 digits of the Payment card primary account number (ibt-87) MUST be present if Payment card information (ibg-18) is provided in the Invoice.");
                }
                else
                {
                    throw;
                }
            }
            return result;
        }

        private static BusinessResult ValidateHolderName(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                ;
            });

            return result;
        }
    }
}
