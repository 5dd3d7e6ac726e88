/*
 * Holds one postal address and checks it for one of five uses. Validate builds the per-field
 * checks in a fixed order, with the country check last, and runs them until one returns a Status
 * other than NoError; that result is returned. Country and CountryCode have private setters, so
 * they change only through SetCountry or SetCountryCode. Both methods derive one from the other
 * through EInvoiceEnumTool, and the pair starts as Japan and its code. The country check turns its
 * failures into EInvoiceException with a message chosen by the UseType.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Bridge;

namespace TORMETO.EITool
{
    /// <summary>
    /// 住所情報のビジネスエンティティ
    /// </summary>
    public class BEAddress : BusinessEntityBase, ICloneable
    {
        #region Caption
        /// <summary>
        /// Captions are the field labels handed to EntityValidator; the country checks pass
        /// CountryCaption.
        /// </summary>
        public const string PostCodeCaption = "郵便番号";
        public const string CountryCaption = "国";
        #endregion

        /// <summary>
        /// 住所1
        /// </summary>
        public string AddressLine1 { get; set; }

        /// <summary>
        /// 住所2
        /// </summary>
        public string AddressLine2 { get; set; }

        /// <summary>
        /// 住所3
        /// </summary>
        public string AddressLine3 { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 郵便番号
        /// </summary>
        public string PostCode { get; set; }

        /// <summary>
        /// 州
        /// </summary>
        public string CountrySubdivision { get; set; }

        /// <summary>
        /// 国
        /// </summary>
        public CountryType Country { get; private set; } = CountryType.Japan;

        /// <summary>
        /// 国コード
        /// </summary>
        public string CountryCode { get; private set; } = EInvoiceEnumTool.GetCountryTypeCode(CountryType.Japan).BusinessValue;

        /// <summary>
        /// 利用目的
        /// </summary>
        public enum UseType
        {
            /// <summary>
            /// The use decides two things in ValidateCountry: whether NotSupported is accepted and
            /// which message a failure gets. PaymentInstruction accepts NotSupported and gets a
            /// generic message.
            /// </summary>
            Seller,
            Buyer,
            SellerTaxRepresentativeParty,
            Delivery,
            PaymentInstruction
        }

        /// <summary>
        /// 値を検証する
        /// </summary>
        /// <param name="type">利用目的</param>
        /// <returns>検証結果</returns>
        public BusinessResult Validate(UseType type)
        {
            // Each check is wrapped in a lambda so it runs only when the loop reaches it, which
            // means checks after the first failure never run.
            List<Func<BusinessResult>> validateList = new List<Func<BusinessResult>>();
            validateList.Add(() => ValidateAddressLine1(AddressLine1, true, this.AddressLine1));
            validateList.Add(() => ValidateAddressLine2(AddressLine2, true, this.AddressLine2));
            validateList.Add(() => ValidateAddressLine3(AddressLine3, true, this.AddressLine3));
            validateList.Add(() => ValidateCity(City, true, this.City));
            validateList.Add(() => ValidatePostCode(PostCode, true, this.PostCode));
            validateList.Add(() => ValidateCountrySubdivision(CountrySubdivision, true, this.CountrySubdivision));
            // CountryCode goes in with Country so the check can confirm the pair still matches,
            // and the use goes in for the rules that depend on it.
            validateList.Add(() => ValidateCountry(Country, CountryCode, true, this.Country, type));

            // Order matters: a failing address line is reported before any country problem,
            // because the loop returns on the first failure.
            foreach (var item in validateList)
            {
                var validateResult = item();
                if (validateResult.Status != BusinessStatus.NoError)
                {
                    return validateResult;
                }
            }

            // Reached only when every check passed.
            return new BusinessResult();
        }

        /// <summary>
        /// 住所1が理想の状態化を検証する
        /// </summary>
        private static BusinessResult ValidateAddressLine1(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 住所2が理想の状態化を検証する
        /// </summary>
        private static BusinessResult ValidateAddressLine2(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 住所3が理想の状態化を検証する
        /// </summary>
        private static BusinessResult ValidateAddressLine3(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 市が理想の状態化を検証する
        /// </summary>
        private static BusinessResult ValidateCity(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 郵便番号が理想の状態化を検証する
        /// </summary>
        private static BusinessResult ValidatePostCode(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            // A null or empty postcode returns at once without running the helper, so the postcode
            // is optional.
            if(string.IsNullOrEmpty(target))
            {
                return result;
            }
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 州が理想の状態化を検証する
        /// </summary>
        private static BusinessResult ValidateCountrySubdivision(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }

        /// <summary>
        /// 国が理想の状態化を検証する
        /// </summary>
        private static BusinessResult ValidateCountry(CountryType target, string targetCode, bool throwOnError, object tag, UseType type)
        {
            var result = new BusinessResult();
            // The try wraps the helper so exceptions raised by the checks can be turned into
            // EInvoiceException messages below.
            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    // The null check runs before the enum check, so the catch can tell a missing
                    // value from an undefined one by exception type.
                    EntityValidator.CheckNull(target, CountryCaption, tag);
                    EntityValidator.CheckEnum(target, typeof(CountryType), CountryCaption, tag);
                    // Two extra rules fail as an enum error. First, a use other than
                    // PaymentInstruction with NotSupported fails, for example Seller with
                    // NotSupported. Second, any code that EInvoiceEnumTool says does not fit the
                    // type fails. The exception text is left empty because the catch replaces it.
                    if (!ValidateCountryTypeSpecified(type, target) || !EInvoiceEnumTool.ValidateCountryTypeCombination(target, targetCode))
                    {
                        throw new TormetoBEEnumException(string.Empty, string.Empty, tag);
                    }
                });
            }
            catch (Exception e)
            {
                // For every use except PaymentInstruction, a null or enum failure becomes the
                // message for that use. For example, Buyer with NotSupported gets the ibr-11 text.
                if ((e is TormetoBENullException || e is TormetoBEEnumException) && type != UseType.PaymentInstruction)
                {
                    throw new EInvoiceException(GetCountryExceptionMessage(type));
                }
                // For PaymentInstruction only an enum failure is rewritten; a null failure falls
                // through to the rethrow.
                if (e is TormetoBEEnumException && type == UseType.PaymentInstruction)
                {
                    throw new EInvoiceException("想定外の値が指定されています。");
                }
                // Any other exception is rethrown unchanged, keeping its stack trace.
                throw;
            }
            return result;
        }

        /// <summary>
        /// 国固有名詞が指定されているかを検証する
        /// </summary>
        private static bool ValidateCountryTypeSpecified(UseType type, CountryType target)
        {
            // PaymentInstruction passes whatever the country is; every other use rejects
            // NotSupported.
            return type == UseType.PaymentInstruction || target != CountryType.NotSupported;
        }

        /// <summary>
        /// 国検証失敗時の例外メッセージを取得する
        /// </summary>
        private static string GetCountryExceptionMessage(UseType type)
        {
            switch (type)
            {
                case UseType.Seller:
                    return "[ibr-09]-The Seller postal address (ibg-05) shall contain a Seller country code (ibt-040).";
                case UseType.Buyer:
                    return "[ibr-11]-The Buyer postal address (ibg-08) shall contain a Buyer country code (ibt-055).";
                case UseType.SellerTaxRepresentativeParty:
                    return "[ibr-20]-The Seller tax representative postal address (ibg-12) shall contain a Tax representative country code (ibt-069), if the Seller (ibg-04) has a Seller tax representative party (ibg-11).";
                case UseType.Delivery:
                    return "[ibr-57]-Each Deliver to address (ibg-15) shall contain a Deliver to country code (ibt-080).";
                // PaymentInstruction falls here, but ValidateCountry asks for a message only for
                // the other uses, so this empty string is not used there.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 国を設定する
        /// </summary>
        /// <param name="target">国</param>
        public void SetCountry(CountryType target)
        {
            // NotSupported is ignored and the previous country and code stay as they were, so
            // NotSupported can only be set through SetCountryCode.
            if (target == CountryType.NotSupported)
            {
                return;
            }
            Country = target;
            // The code is recomputed from the type so the pair stays consistent.
            CountryCode = EInvoiceEnumTool.GetCountryTypeCode(target).BusinessValue;
        }

        /// <summary>
        /// 国コードを設定する
        /// </summary>
        /// <param name="targetCode">国コード</param>
        internal void SetCountryCode(string targetCode)
        {
            // If the lookup does not report NoError, both properties are left untouched.
            var targetType = EInvoiceEnumTool.GetCountryType(targetCode);
            if (targetType.Status != BusinessStatus.NoError)
            {
                return;
            }
            Country = targetType.BusinessValue;
            // When the code maps to NotSupported, the raw input code is kept so it is not lost.
            // For a known type, the code derived from that type is stored instead of the input.
            CountryCode = targetType.BusinessValue == CountryType.NotSupported ? targetCode : EInvoiceEnumTool.GetCountryTypeCode(targetType.BusinessValue).BusinessValue;
        }
    }
}
