/*
 * Holds a line-level document reference, an ID and a document type, and validates the ID before
 * the type. The first failing check's result is returned. Neither check catches exceptions, so a
 * null or empty ID, or an invalid document type, propagates as an exception to the caller of
 * Validate.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    public class BELineDocumentReference : BusinessEntityBase, ICloneable
    {
        public const string IdCaption = "明細行単位のドキュメントID";

        public const string DocumentTypeCaption = "明細行単位のドキュメントタイプ";

        public string Id { get; set; }

        /// <summary>
        /// Unlike the coded enums in the other entities, this enum is publicly settable and has no
        /// paired code string.
        /// </summary>
        public DocumentType DocumentType { get; set; }

        public BusinessResult Validate()
        {
            var results = new List<Func<BusinessResult>>();
            {
                results.Add(() => ValidateId(Id, true, Id));
                results.Add(() => ValidateDocumentType(DocumentType, true, DocumentType));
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
        /// Null and empty checks; any exception from them is not caught here.
        /// </summary>
        private static BusinessResult ValidateId(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(target, IdCaption, tag);
                EntityValidator.CheckEmpty(target, IdCaption, tag);
            });

            return result;
        }

        /// <summary>
        /// The enum is checked for null and then for membership in DocumentType through
        /// EntityValidator.
        /// </summary>
        private static BusinessResult ValidateDocumentType(DocumentType target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(target, DocumentTypeCaption, tag);
                EntityValidator.CheckEnum(target, typeof(DocumentType), DocumentTypeCaption, tag);
            });

            return result;
        }
    }
}
