/*
 * Holds payee details: a name, an ID and a legal registration ID. Validate runs the name check
 * first, then the two ID checks, stopping at the first non-success result. A missing or empty name
 * is rethrown as an EInvoiceException carrying the ibr-17 rule text rather than returned as a
 * result. The IDs delegate to their own Validate calls and treat null as valid.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    public class BEPayee : BusinessEntityBase, ICloneable
    {
        //BR-17
        public const string NameCaption = "支払先名称";
        /// <summary>
        /// Defaults to an empty string, not null, so an untouched payee fails the empty check
        /// instead of the null check.
        /// </summary>
        public string Name { get; set; } = string.Empty;
        public BEICDIdInfo Id { get; set; }
        public BEICDIdInfo PayeeLegalRegistrationId { get; set; }
        public BusinessResult Validate()
        {
            var results = new List<Func<BusinessResult>>();
            {
                results.Add(() => ValidateName(Name, true, Name));
                results.Add(() => ValidateId(Id, true, Id));
                results.Add(() => ValidatePayeeLegalRegistrationId(PayeeLegalRegistrationId, true, PayeeLegalRegistrationId));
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

        private static BusinessResult ValidateName(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, NameCaption, tag);
                    EntityValidator.CheckEmpty(target, NameCaption, tag);
                });
            }
            catch (Exception ex)
            {
                // Both null and empty become the same ibr-17 exception, so callers cannot tell the
                // two apart. Other exceptions pass through unchanged.
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException)
                {
                    throw new EInvoiceException("[ibr-17]-The Payee name (ibt-059) shall be provided in the Invoice, if the Payee (ibg-10) is different from the Seller (ibg-04).");
                }
                else
                {
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// A null ID yields a new success result. Otherwise the nested Validate gets false,
        /// whatever throwOnError value this method received.
        /// </summary>
        private static BusinessResult ValidateId(BEICDIdInfo target, bool throwOnError, object tag)
        {
            return target?.Validate(false) ?? new BusinessResult();
        }

        /// <summary>
        /// Same as ValidateId: null passes, and a present value is checked with Validate(false).
        /// </summary>
        private static BusinessResult ValidatePayeeLegalRegistrationId(BEICDIdInfo target, bool throwOnError, object tag)
        {
            return target?.Validate(false) ?? new BusinessResult();
        }
    }
}
