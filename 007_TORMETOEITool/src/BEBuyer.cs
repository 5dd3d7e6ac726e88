/*
 * Holds the buyer party and checks it. Validate runs eight checks in property order and returns
 * the first result whose Status is not NoError. Nested entities are checked by their own Validate
 * methods. Id, LegalRegistrationId and Contact are optional: when null they yield a new result.
 * ElectronicAddress and PostalAddress are required, and a null value makes their check throw
 * EInvoiceException instead of returning. A missing name is the one case reported as an error
 * result built in this file.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Bridge;
using System;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// ビジネスエンティティ「Buyer」。
    /// </summary>
    public class BEBuyer : BusinessEntityBase, ICloneable
    {
        #region Caption
        /// <summary>
        /// Label passed to EntityValidator for the name checks.
        /// </summary>
        public const string NameCaption = "買い手名称";
        #endregion

        /// <summary>
        /// 名称。
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// 商標名。
        /// </summary>
        public string TradingName { get; set; }

        /// <summary>
        /// 識別子。
        /// </summary>
        public BEICDIdInfo Id { get; set; }

        /// <summary>
        /// 正式な名称識別子。
        /// </summary>
        public BEICDIdInfo LegalRegistrationId { get; set; }

        /// <summary>
        /// VAT識別番号。
        /// </summary>
        public string TAXId { get; set; }

        /// <summary>
        /// 電子アドレス。
        /// </summary>
        public BEElectronicAddressIdInfo ElectronicAddress { get; set; } = new BEElectronicAddressIdInfo();

        /// <summary>
        /// 買い手の住所。
        /// </summary>
        public BEAddress PostalAddress { get; set; }

        /// <summary>
        /// 連絡先。
        /// </summary>
        public BEContact Contact { get; set; }

        /// <summary>
        /// 値を検証する
        /// </summary>
        /// <returns>検証結果</returns>
        public BusinessResult Validate()
        {
            // A collection initializer of lambdas; no check runs until the loop invokes it.
            var validates = new List<Func<BusinessResult>>() 
            {
                () => ValidateName(Name, true, Name),
                () => ValidateTradingName(TradingName, true, TradingName),
                () => ValidateId(Id, true, Id),
                () => ValidateLegalRegistrationId(LegalRegistrationId, true, LegalRegistrationId),
                () => ValidateTAXId(TAXId, true, TAXId),
                () => ValidateElectronicAddress(ElectronicAddress, true, ElectronicAddress),
                () => ValidatePostalAddress(PostalAddress, true, PostalAddress),
                () => ValidateContact(Contact, true, Contact),
            };

            // Name is checked first, so a missing name hides every later problem.
            foreach (var validate in validates)
            {
                var result = validate.Invoke();
                if (result.Status != BusinessStatus.NoError)
                {
                    return result;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// 名称が理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateName(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            // The try lets null and empty name failures become an error result instead of an
            // exception.
            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, NameCaption, tag);
                    EntityValidator.CheckEmpty(target, NameCaption, tag);
                });
            }
            catch (Exception e)
            {
                // A null or empty name is returned as a result with error info, so Validate stops
                // here and hands the failure back to its caller without throwing.
                if (e is TormetoBENullException || e is TormetoBEStringEmptyException)
                {
                    const string errorInfo = "";
                    const string errorMessage = "買い手の名称を指定してください。";
                    result.SetErrorInfo(errorInfo, errorMessage);
                    return result;
                }
                // Other exceptions are rethrown unchanged.
                throw;
            }
            return result;
        }

        /// <summary>
        /// 商標名が理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateTradingName(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 識別子が理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateId(BEICDIdInfo target, bool throwOnError, object tag)
        {
            // A null Id yields a new result, so the identifier is optional. The nested check
            // receives false rather than this method's throwOnError.
            return target?.Validate(false) ?? new BusinessResult();
        }

        /// <summary>
        /// 正式な名称識別子が理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateLegalRegistrationId(BEICDIdInfo target, bool throwOnError, object tag)
        {
            // Handled like Id: null is accepted, otherwise the nested Validate(false) result is
            // returned as is.
            return target?.Validate(false) ?? new BusinessResult();
        }

        /// <summary>
        /// VAT識別番号が理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateTAXId(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 電子アドレスが理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateElectronicAddress(BEElectronicAddressIdInfo target, bool throwOnError, object tag)
        {
            // The null-conditional gives null for a missing address, which is turned into the
            // exception below.
            var result = target?.Validate(false);
            if (result == null)
            {
                // The property starts with a new instance, so this fires only when it has been set
                // to null or the nested Validate returned null.
                throw new EInvoiceException("[ibr-080]-The Buyer electronic address (ibt-049) MUST be provided.");
            }

            return result;
        }

        /// <summary>
        /// 住所が理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidatePostalAddress(BEAddress target, bool throwOnError, object tag)
        {
            // Checked as a Buyer address, so a country failure carries the buyer-specific message
            // from BEAddress.
            var result = target?.Validate(BEAddress.UseType.Buyer);
            if (result == null)
            {
                // A missing postal address throws rather than returning a result, so Validate does
                // not get to run the Contact check.
                throw new EInvoiceException("[ibr-10]-An Invoice shall contain the Buyer postal address (ibg-08).");
            }

            return result;
        }

        /// <summary>
        /// 連絡先が理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateContact(BEContact target, bool throwOnError, object tag)
        {
            // Contact is optional: null yields a new result, otherwise BEContact's own checks
            // decide.
            return target?.Validate() ?? new BusinessResult();
        }
    }
}
