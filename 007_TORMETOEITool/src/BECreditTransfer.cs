/*
 * Holds the payment account for a credit transfer (bank code, branch code, account number, account
 * type, account name and provider id) and validates it. Validate runs one static validator per
 * property in a fixed order and returns the first result whose status is not Succeeded. The bank
 * code, branch code, account number and account type validators run EntityValidator checks through
 * ValidateItemHelper. They turn the framework's null, empty, length, number and enum exceptions
 * into one EInvoiceException carrying PaymentAccountIdExceptionMessage, and rethrow any other
 * exception unchanged. The account name and provider id validators pass no checks to
 * ValidateItemHelper.
 */
using System;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 支払い口座情報。
    /// </summary>
    public class BECreditTransfer : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 銀行コードのキャプション。
        /// </summary>
        public const string BankCodeCaption = "銀行コード";

        /// <summary>
        /// 支店コードのキャプション。
        /// </summary>
        public const string BankBranchCodeCaption = "支店コード";

        /// <summary>
        /// 口座番号のキャプション。
        /// </summary>
        public const string AccountNumberCaption = "口座番号";

        /// <summary>
        /// 口座種別のキャプション。
        /// </summary>
        public const string AccountTypeCaption = "口座種別";

        /// <summary>
        /// 銀行コード。
        /// </summary>
        public string BankCode { get; set; } = string.Empty;

        /// <summary>
        /// 支店コード。
        /// </summary>
        public string BankBranchCode { get; set; } = string.Empty;

        /// <summary>
        /// 口座番号。
        /// </summary>
        public string AccountNumber { get; set; } = string.Empty;

        /// <summary>
        /// 口座種別。
        /// </summary>
        public AccountType AccountType { get; set; }

        /// <summary>
        /// 口座名義。
        /// </summary>
        public string PaymentAccountName { get; set; }

        /// <summary>
        /// 支払い口座ID
        /// </summary>
        public string PaymentServiceProviderId { get; set; }

        /// <summary>
        /// 支払い口座ID 不正
        /// </summary>
        public const string PaymentAccountIdExceptionMessage = "[aligned-ibrp-016]-A Payment account identifier (ibt-84) MUST be present if Credit transfer (ibg-17) information is provided in the invoice.";

        /// <summary>
        /// バリデートを行う。
        /// </summary>
        /// <returns></returns>
        public BusinessResult Validate()
        {
            // Each validator gets throwOnError as true and the property's own value as its tag.
            // The array order is the order of checking, and an exception from any entry ends
            // Validate before later entries run.
            Func<BusinessResult>[] validations = new Func<BusinessResult>[]
            {
                () => ValidateBankCode(this.BankCode, true, this.BankCode),
                () => ValidateBankBranchCode(this.BankBranchCode, true, this.BankBranchCode),
                () => ValidateAccountNumber(this.AccountNumber, true, this.AccountNumber),
                () => ValidateAccountType(this.AccountType, true, this.AccountType),
                () => ValidatePaymentAccountName(this.PaymentAccountName, true, this.PaymentAccountName),
                () => ValidatePaymentServiceProviderId(this.PaymentServiceProviderId, true, this.PaymentServiceProviderId)
            };

            // Stops at the first result that is not Succeeded and returns it, so later fields are
            // not checked. For example, if the branch code validator returned a failed result, the
            // account number, type, name and provider id validators would not run.
            foreach (Func<BusinessResult> validation in validations)
            {
                BusinessResult result = validation();
                if (result.Status != BusinessStatus.Succeeded)
                {
                    return result;
                }
            }

            // Reached only when every validator returned Succeeded without throwing; a new
            // BusinessResult is returned rather than the last validator's result.
            return new BusinessResult();
        }

        static BusinessResult ValidateBankCode(string target, bool throwOnError, object? tag)
        {
            BusinessResult result = new BusinessResult();

            // The checks run in the order null, empty, length 4, digits, so a null code is caught
            // by CheckNull before CheckEmpty or CheckLength see it.
            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, BankCodeCaption, tag);
                    EntityValidator.CheckEmpty(target, BankCodeCaption, tag);
                    EntityValidator.CheckLength(target, 4, BankCodeCaption, tag);
                    EntityValidator.CheckNumber(target, BankCodeCaption, tag);
                });
            }
            catch (Exception ex)
            {
                // Whichever of the four checks fails, the caller gets the same EInvoiceException
                // with the ibrp-016 message, so it cannot tell which check failed or which caption
                // was involved. The original exception is not passed on as an inner exception.
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException || ex is TormetoBEStringLengthException || ex is TormetoBEStringNumberException)
                {
                    throw new EInvoiceException(PaymentAccountIdExceptionMessage);
                }
                // throw; rethrows any other exception with its original stack trace.
                throw;
            }

            return result;
        }

        static BusinessResult ValidateBankBranchCode(string target, bool throwOnError, object? tag)
        {
            BusinessResult result = new BusinessResult();

            // The checks follow the same null, empty, length, number order as the bank code, with
            // a length of 3.
            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, BankBranchCodeCaption, tag);
                    EntityValidator.CheckEmpty(target, BankBranchCodeCaption, tag);
                    EntityValidator.CheckLength(target, 3, BankBranchCodeCaption, tag);
                    EntityValidator.CheckNumber(target, BankCodeCaption, tag);
                });
            }
            catch (Exception ex)
            {
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException || ex is TormetoBEStringLengthException || ex is TormetoBEStringNumberException)
                {
                    throw new EInvoiceException(PaymentAccountIdExceptionMessage);
                }
                throw;
            }

            return result;
        }

        static BusinessResult ValidateAccountNumber(string target, bool throwOnError, object? tag)
        {
            BusinessResult result = new BusinessResult();

            // The checks follow the same sequence as the bank code, with a length of 7.
            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, AccountNumberCaption, tag);
                    EntityValidator.CheckEmpty(target, AccountNumberCaption, tag);
                    EntityValidator.CheckLength(target, 7, AccountNumberCaption, tag);
                    EntityValidator.CheckNumber(target, BankCodeCaption, tag);
                });
            }
            catch (Exception ex)
            {
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException || ex is TormetoBEStringLengthException || ex is TormetoBEStringNumberException)
                {
                    throw new EInvoiceException(PaymentAccountIdExceptionMessage);
                }
                throw;
            }

            return result;
        }

        static BusinessResult ValidateAccountType(AccountType target, bool throwOnError, object? tag)
        {
            BusinessResult result = new BusinessResult();

            // The account type is checked for null and then with CheckEnum against
            // typeof(AccountType).
            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, AccountTypeCaption, tag);
                    EntityValidator.CheckEnum(target, typeof(AccountType), AccountTypeCaption, tag);
                });
            }
            catch (Exception ex)
            {
                // Only the null and enum exceptions are translated here, since no string checks
                // run for this field.
                if (ex is TormetoBENullException || ex is TormetoBEEnumException)
                {
                    throw new EInvoiceException(PaymentAccountIdExceptionMessage);
                }
                throw;
            }

            return result;
        }

        /// <summary>
        /// No checks are handed to ValidateItemHelper, so Validate places no constraint on
        /// PaymentAccountName; the same holds for PaymentServiceProviderId below.
        /// </summary>
        static BusinessResult ValidatePaymentAccountName(string target, bool throwOnError, object? tag)
        {
            BusinessResult managedResult = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }

        static BusinessResult ValidatePaymentServiceProviderId(string target, bool throwOnError, object? tag)
        {
            BusinessResult managedResult = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
            });

            return managedResult;
        }
    }
}
