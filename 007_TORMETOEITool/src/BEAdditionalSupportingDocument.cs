/*
 * Validates one additional supporting document entry of an e-invoice. Validate runs the field
 * checks in a fixed order and returns the first result whose status is not NORMAL. The reference
 * check turns null or empty failures into an EInvoiceException that carries rule ibr-52. The
 * attached document check defers to that document's own Validate. Exceptions from any check pass
 * out of Validate rather than becoming a result.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    public class BEAdditionalSupportingDocument : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// Caption passed to the validator so that its exceptions name this field.
        /// </summary>
        public const string SupportingDocumentReferenceCaption = "添付書類への参照ID";
        public string SupportingDocumentReference { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string ExternalDocumentLocation { get; set; } = string.Empty;

        public BEAttachedDocument AttachedDocument { get; set; }

        /// <summary>
        /// The checks run in this order: reference, description, external location, attached
        /// document. Because the loop returns on the first non-NORMAL status, later checks are
        /// skipped once one fails, and a new BusinessResult is returned when all of them pass.
        /// </summary>
        public BusinessResult Validate()
        {
            var methods = new List<Func<BusinessResult>>();
            methods.Add(()=>ValidateSupportingDocumentReference(this.SupportingDocumentReference,true,this.SupportingDocumentReference));
            methods.Add(()=>ValidateDescription(this.Description,true,this.Description));
            methods.Add(()=>ValidateExternalDocumentLocationUrl(this.ExternalDocumentLocation,true,this.ExternalDocumentLocation));
            methods.Add(()=>ValidateAttachedDocument(this.AttachedDocument,true,this.AttachedDocument));

            foreach(var method in methods)
            {
                var result = method();
                if(result.Status != BusinessStatus.NORMAL)return result;
            }

            return new BusinessResult();
        }

        private static BusinessResult ValidateSupportingDocumentReference(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();

            try
            {
                ValidateItemHelper(throwOnError, delegate
                {
                    EntityValidator.CheckNull(target, SupportingDocumentReferenceCaption, tag);
                    EntityValidator.CheckEmpty(target, SupportingDocumentReferenceCaption, tag);
                });
            }
            catch(Exception ex)
            {
                // Only the null and empty failures are translated into the ibr-52 rule error; any
                // other exception is rethrown unchanged with its stack trace.
                if(ex is TormetoBENullException || ex is TormetoBEStringEmptyException)
                {
                    throw new EInvoiceException("[ibr-52]-Each Additional supporting document (ibg-24) shall contain a Supporting document reference (ibt-122).");
                }

                throw;
            }

            return result;
        }

        private static BusinessResult ValidateDescription(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, delegate
            {
                return;
            });
            return result;
        }

        private static BusinessResult ValidateExternalDocumentLocationUrl(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, delegate
            {
                return;
            });
            return result;
        }

        private static BusinessResult ValidateAttachedDocument(BEAttachedDocument target, bool throwOnError, object tag)
        {
            // A missing attached document is allowed: null yields a new BusinessResult instead of
            // an error.
            return target?.Validate() ?? new BusinessResult();
        }
    }
}
