/*
 * Carries the direct debit details of an invoice: the mandate reference, the creditor id assigned
 * by the bank and the debited account id. Validate runs the three validators in that order and
 * returns the first result whose status is not Succeeded, or a new BusinessResult when none fails.
 * Each validator hands ValidateItemHelper an empty check, so no field is constrained. The three
 * strings have no initializer and start as null.
 */
using System;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 請求情報。
    /// </summary>
    public class BEDirectDebit : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 引き落とし番号コード。
        /// </summary>
        public string MandateReferenceId { get; set; }

        /// <summary>
        /// 債権者識別コード。
        /// </summary>
        public string BankAssignedCreditorId { get; set; }

        /// <summary>
        /// 請求口座識別子。
        /// </summary>
        public string DebitedAccountId { get; set; }

        /// <summary>
        /// バリデートを行う。
        /// </summary>
        /// <returns></returns>
        public BusinessResult Validate()
        {
            // Each validator receives the value itself as tag, and throwOnError is always true
            // here.
            Func<BusinessResult>[] validations = new Func<BusinessResult>[]
            {
                () => ValidateMandateReferenceId(this.MandateReferenceId, true, this.MandateReferenceId),
                () => ValidateBankAssignedCreditorId(this.BankAssignedCreditorId, true, this.BankAssignedCreditorId),
                () => ValidateDebitedAccountId(this.DebitedAccountId, true, this.DebitedAccountId)
            };

            // Returns at the first non-Succeeded result; any exception thrown by a validator
            // propagates straight out of Validate.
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

        static BusinessResult ValidateMandateReferenceId(string target, bool throwOnError, object tag)
        {
            BusinessResult managedResult = new BusinessResult();

            // The check body is empty; the same applies to the two validators below.
            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }

        static BusinessResult ValidateBankAssignedCreditorId(string target, bool throwOnError, object tag)
        {
            BusinessResult managedResult = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }

        static BusinessResult ValidateDebitedAccountId(string target, bool throwOnError, object tag)
        {
            BusinessResult managedResult = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }
    }
}
