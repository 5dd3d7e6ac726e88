/*
 * Holds one invoice item and checks it. The item has a name, a description, seller and buyer IDs,
 * a standard ID, classification IDs, a country of origin and attributes. Validate runs one check
 * per field in a fixed order and returns the first result that is not Success. A name or
 * origin-country problem is turned into an error result with an empty id and a message. Other
 * problems come from the nested entities' own Validate calls, or are rethrown. The origin country
 * enum and its string code change only through the two setter methods, which keep the pair in
 * step.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    public class BEItemInfo : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// Captions passed to EntityValidator as the field label for the name and origin-country
        /// checks; the description caption is not referenced by the shown checks.
        /// </summary>
        public const string NameCaption = "品目情報の名称";
        public const string DescriptionCaption = "品目情報の概要";
        public const string OriginCountryCaption = "品目情報の原産国";
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; }
        public string IdBySeller { get; set; }
        public string IdByBuyer { get; set; }
        public BEICDIdInfo StandardId { get; set; }
        public List<BEItemTypeIdInfo> ClassificationIds { get; set; } = new List<BEItemTypeIdInfo>();
        /// <summary>
        /// Both origin-country members have private setters, so they change only through
        /// SetOriginCountry or SetOriginCoutryCode. Until one of those is called, OriginCountryCode
        /// stays empty.
        /// </summary>
        public CountryType OriginCountry { get; private set; }
        public string OriginCountryCode { get; private set; } = string.Empty;
        public List<BEItemAttribute> Attributes { get; set; } = new List<BEItemAttribute>();
        public BusinessResult Validate()
        {
            // The checks are wrapped in lambdas so none runs until the loop reaches it; once one
            // fails, the later ones are skipped. Each check receives the property value itself as
            // its tag.
            var results = new List<Func<BusinessResult>>
            {
                () => ValidateName(Name, true, Name),
                () => ValidateDescription(Description, true, Description),
                () => ValidateIdBySeller(IdBySeller, true, IdBySeller),
                () => ValidateIdByBuyer(IdByBuyer, true, IdByBuyer),
                () => ValidateStandardId(StandardId, true, StandardId),
                () => ValidateClassificationIds(ClassificationIds, true, ClassificationIds),
                () => ValidateCountryOfOrigin(OriginCountry, OriginCountryCode, true, OriginCountry),
                () => ValidateAttributes(Attributes, true, Attributes),
            };

            // The order of the list is the order of precedence. For example, an item with an empty
            // name and a bad origin country reports only the name error.
            foreach (var result in results)
            {
                var validationResult = result();
                if (validationResult.Status != BusinessStatus.Success)
                {
                    return validationResult;
                }
            }

            // A new BusinessResult means success here, since every check returns one untouched
            // when nothing went wrong.
            return new BusinessResult();
        }

        /// <summary>
        /// Runs the null and empty checks through ValidateItemHelper. Either of those two exception
        /// types becomes an error result instead of propagating; any other exception is rethrown to
        /// the caller of Validate.
        /// </summary>
        private static BusinessResult ValidateName(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            string id = string.Empty;        //EIエラーメッセージ定義対象外
            string message = "品目情報の名称を指定してください。";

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
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException)
                {
                    result.SetErrorInfo(id, message);
                }
                else
                {
                    throw;
                }
            }

            return result;
        }

        private static BusinessResult ValidateDescription(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            string id = string.Empty;        //EIエラーメッセージ定義対象外
            string message = "品目情報の概要を指定してください。";

            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    ;
                });
            }
            catch
            {
                result.SetErrorInfo(id, message);
            }

            return result;
        }

        private static BusinessResult ValidateIdBySeller(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                ;
            });

            return result;
        }

        private static BusinessResult ValidateIdByBuyer(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                ;
            });

            return result;
        }

        /// <summary>
        /// A null standard ID counts as valid. Otherwise the nested Validate(true) result is
        /// returned only when throwOnError is set, and Validate here always passes true.
        /// </summary>
        private static BusinessResult ValidateStandardId(BEICDIdInfo target, bool throwOnError, object tag)
        {
            if (target != null)
            {
                if (throwOnError)
                {
                    return target.Validate(true);
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// A null or empty list passes. Otherwise each entry's own Validate runs in list order and
        /// the first failing result is returned unchanged.
        /// </summary>
        private static BusinessResult ValidateClassificationIds(List<BEItemTypeIdInfo> targets, bool throwOnError, object tag)
        {
            if (targets == null || targets.Count < 1)
            {
                return new BusinessResult();
            }

            foreach (var target in targets)
            {
                var result = target.Validate();

                if (result.Status != BusinessStatus.Success)
                {
                    return result;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// First checks the enum through the helper, then checks that the enum and its stored code
        /// belong together.
        /// </summary>
        private static BusinessResult ValidateCountryOfOrigin(CountryType target, string targetCode, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            string id = string.Empty;        //EIエラーメッセージ定義対象外
            string message = "品目情報の原産国を指定してください。";

            var notSupportd = string.Empty;

            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, OriginCountryCaption, tag);
                    EntityValidator.CheckEnum(target, typeof(CountryType), OriginCountryCaption, tag);
                });

                // This combination check sits outside the helper lambda, so it runs whatever
                // throwOnError is.
                if (!EInvoiceEnumTool.ValidateCountryTypeCombination(target, targetCode))
                {
                    // The exception is caught by the catch just below and becomes the same error
                    // result as a null or invalid enum, so a mismatched code never escapes as an
                    // exception.
                    throw new TormetoBEEnumException(notSupportd, notSupportd, tag);
                }
            }
            catch (Exception ex)
            {
                if (ex is TormetoBENullException || ex is TormetoBEEnumException)
                {
                    result.SetErrorInfo(id, message);
                }
                else
                {
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Same pattern as ValidateClassificationIds: an empty or null list passes, and the first
        /// failing attribute result is returned.
        /// </summary>
        private static BusinessResult ValidateAttributes(List<BEItemAttribute> targets, bool throwOnError, object tag)
        {
            if (targets == null || targets.Count < 1)
            {
                return new BusinessResult();
            }

            foreach (var target in targets)
            {
                var result = target.Validate();

                if (result.Status != BusinessStatus.Success)
                {
                    return result;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// NotSupported is ignored, leaving the previous country and code in place. Any other value
        /// sets the enum and takes its code from EInvoiceEnumTool, keeping the pair consistent.
        /// </summary>
        public void SetOriginCountry(CountryType target)
        {
            if (target == CountryType.NotSupported)
            {
                return;
            }

            OriginCountry = target;
            OriginCountryCode = EInvoiceEnumTool.GetCountryTypeCode(target).BusinessValue;
        }

        /// <summary>
        /// If the lookup fails, both members stay as they were.
        /// </summary>
        internal void SetOriginCoutryCode(string targetCode)
        {
            var result = EInvoiceEnumTool.GetCountryType(targetCode);
            if (result.Status != BusinessStatus.Success)
            {
                return;
            }

            OriginCountry = result.BusinessValue;
            // A code that maps to NotSupported is kept exactly as given, so the raw input is not
            // lost. A recognised code is replaced by the code the tool returns for the resolved
            // enum value.
            OriginCountryCode = result.BusinessValue == CountryType.NotSupported ? targetCode : EInvoiceEnumTool.GetCountryTypeCode(result.BusinessValue).BusinessValue;
        }
    }
}
