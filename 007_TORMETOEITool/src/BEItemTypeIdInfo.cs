/*
 * Holds one item classification identifier with its scheme and scheme version, and validates them
 * in a fixed order. The first non-success result is returned. Unlike the name check in the item
 * entity, these checks do not catch exceptions, so failures from EntityValidator or the scheme
 * combination check propagate to the caller of Validate. The scheme enum and its code are set
 * together only through SetScheme or SetSchemeCode.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    public class BEItemTypeIdInfo : BusinessEntityBase, ICloneable
    {
        public const string ClassificationIdCaption = "品目分類ID";
        public const string SchemeCaption = "品目分類IDスキーマ";
        public const string SchemeVersionIdCaption = "品目分類IDのスキーマバージョンID";
        public string ClassificationId { get; set; } = string.Empty;
        /// <summary>
        /// Starts as NotSupported with an empty code until one of the setters is called.
        /// </summary>
        public ItemType Scheme { get; private set; } = ItemType.NotSupported;
        public string SchemeCode { get; private set; } = string.Empty;
        public string SchemeVersionId { get; set; } = string.Empty;
        public BusinessResult Validate()
        {
            // The lambdas defer each check, so a failure stops the later ones from running.
            var results = new List<Func<BusinessResult>>();
            {
                results.Add(() => ValidateClassificationId(ClassificationId, true, ClassificationId));
                results.Add(() => ValidateScheme(Scheme, SchemeCode, true, Scheme));
                results.Add(() => ValidateSchemeVersionId(SchemeVersionId, true, SchemeVersionId));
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

        /// <summary>
        /// There is no try/catch, so a null or empty classification ID leaves as an exception from
        /// ValidateItemHelper rather than as a failed BusinessResult.
        /// </summary>
        private static BusinessResult ValidateClassificationId(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(target, ClassificationIdCaption, tag);
                EntityValidator.CheckEmpty(target, ClassificationIdCaption, tag);
            });

            return result;
        }

        /// <summary>
        /// The combination check runs inside the helper lambda after the enum checks. A scheme
        /// whose stored code does not match is reported as an EInvoiceException carrying the ibr-65
        /// rule text.
        /// </summary>
        private static BusinessResult ValidateScheme(ItemType target, string targetCode, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(target, SchemeCaption, tag);
                EntityValidator.CheckEnum(target, typeof(ItemType), SchemeCaption, tag);

                if (!EInvoiceEnumTool.ValidateItemTypeCombination(target, targetCode))
                {
                    throw new EInvoiceException("[ibr-65]-The Item classification identifier (ibt-158) shall have a Scheme identifier.");
                }
            });

            return result;
        }

        private static BusinessResult ValidateSchemeVersionId(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                ;
            });

            return result;
        }

        /// <summary>
        /// NotSupported is ignored and leaves the current pair unchanged. Any other value sets both
        /// the enum and the code the tool returns for it.
        /// </summary>
        public void SetScheme(ItemType target)
        {
            if (target == ItemType.NotSupported)
            {
                return;
            }

            Scheme = target;
            SchemeCode = EInvoiceEnumTool.GetItemTypeCode(target).BusinessValue;
        }

        /// <summary>
        /// A failed lookup changes nothing. An unrecognised code that maps to NotSupported is kept
        /// as given, while a recognised one is normalised to the tool's code for that enum value.
        /// </summary>
        internal void SetSchemeCode(string targetCode)
        {
            var result = EInvoiceEnumTool.GetItemType(targetCode);
            if (result.Status != BusinessStatus.Success)
            {
                return;
            }

            Scheme = result.BusinessValue;
            SchemeCode = result.BusinessValue == ItemType.NotSupported ? targetCode : EInvoiceEnumTool.GetItemTypeCode(result.BusinessValue).BusinessValue;
        }
    }
}
