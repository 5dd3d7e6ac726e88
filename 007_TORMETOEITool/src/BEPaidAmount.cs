/*
 * Holds a prepaid amount: an ID, the amount, and the date it was debited to the invoice. Validate
 * runs the three field checks in order through the same deferred-lambda loop the other entities
 * use. It returns the first non-success result, or a new success result when all pass.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    public class BEPaidAmount : BusinessEntityBase, ICloneable
    {
        public string Id { get; set; }

        public decimal PaidAmount { get; set; }

        /// <summary>
        /// Starts as IntDate.Empty, so a freshly created instance carries no date until one is
        /// assigned.
        /// </summary>
        public IntDate DebitedToTheInvoiceDate { get; set; } = IntDate.Empty;

        /// <summary>
        /// Expression-bodied and with no setter: every read returns an empty string.
        /// </summary>
        public string PaymentType => string.Empty;

        public BusinessResult Validate()
        {
            // The checks run in the listed order, and the loop stops at the first failing result.
            var results = new List<Func<BusinessResult>>();
            {
                results.Add(() => ValidateId(Id, true, Id));
                results.Add(() => ValidatePaidAmount(PaidAmount, true, PaidAmount));
                results.Add(() => ValidateDebitedToTheInvoiceDate(DebitedToTheInvoiceDate, true, DebitedToTheInvoiceDate));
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

        private static BusinessResult ValidateId(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                ;
            });

            return result;
        }

        private static BusinessResult ValidatePaidAmount(decimal target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                ;
            });

            return result;
        }

        private static BusinessResult ValidateDebitedToTheInvoiceDate(IntDate target, bool throwOnError, object tag)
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
