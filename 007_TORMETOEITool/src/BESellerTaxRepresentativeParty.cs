using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.EITool
{
    /// <summary>
    /// 売り手納税管理人当事者
    /// </summary>
    public class BESellerTaxRepresentativeParty : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 売り手納税管理人名称
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// 売り手納税管理人税ID
        /// </summary>
        public string TAXId { get; set; }

        /// <summary>
        /// 売り手納税管理人郵便アドレス
        /// </summary>
        public BEAddress PostalAddress { get; set; } = new BEAddress();

        public const string NameCaption = "売り手納税管理人名称";
        public const string TAXIdCaption = "売り手納税管理人税ID";

        /// <summary>
        /// Runs the checks for name, tax ID and postal address in that order and returns the first
        /// result whose status is not Normal. The checks pass throwOnError as true, so a failure
        /// usually arrives as an exception rather than a returned result.
        /// </summary>
        public BusinessResult Validate()
        {
            List<Func<BusinessResult>> checkItems = new List<Func<BusinessResult>>
            {
                () => ValidateName(this.Name, true, this.Name),
                () => ValidateTAXId(this.TAXId, true, this.TAXId),
                () => ValidatePostalAddress(this.PostalAddress, true, this.PostalAddress)
            };

            // Stops at the first failing check. Later checks are not run once an earlier one
            // reports a non-Normal status.
            foreach (Func<BusinessResult> validate in checkItems)
            {
                BusinessResult result = validate();
                if (result.Status != BusinessStatus.Normal)
                    return result;
            }
            return new BusinessResult();
        }

        /// <summary>
        /// 名称チェック
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private static BusinessResult ValidateName(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();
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
                // Only null and empty-string failures are turned into the ibr-18 invoice error.
                // Any other exception from the helper is rethrown unchanged.
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException)
                {
                    // 以下は必須エラーとして扱う。
                    // [ibr-18]-The Seller tax representative name (ibt-062) shall be provided in the Invoice, if the Seller (ibg-04) has a Seller tax representative party (ibg-11)
                    throw new EInvoiceException("[ibr-18]-The Seller tax representative name (ibt-062) shall be provided in the Invoice, if the Seller (ibg-04) has a Seller tax representative party (ibg-11)");
                }
                throw;
            }
            return result;
        }

        /// <summary>
        /// 売り手納税管理人税IDチェック
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private static BusinessResult ValidateTAXId(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();
            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, TAXIdCaption, tag);
                    EntityValidator.CheckEmpty(target, TAXIdCaption, tag);
                });
            }
            catch (Exception ex)
            {
                // Null and empty tax IDs become the ibr-56 error. Other exception types pass
                // through as they are.
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException)
                {
                    // 以下は必須エラーとして扱う。
                    // [ibr-56]-Each Seller tax representative party (ibg-11) shall have a Seller tax representative Tax identifier (ibt-063).
                    throw new EInvoiceException("[ibr-56]-Each Seller tax representative party (ibg-11) shall have a Seller tax representative Tax identifier (ibt-063).");
                }
                throw;
            }
            return result;
        }

        /// <summary>
        /// 売り手納税管理人郵便アドレスチェック
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private static BusinessResult ValidatePostalAddress(BEAddress target, bool throwOnError, object tag)
        {
            // A null address yields a null result through the null-conditional operator, and that
            // is reported as ibr-19. A non-null address returns its own Validate result, which may
            // carry a non-Normal status instead of throwing.
            BusinessResult result = target?.Validate(BEAddress.UseType.SellerTaxRepresentativeParty);
            if (result is null)
            {
                // 以下は必須エラーとして扱う。
                // [ibr-19]-The Seller tax representative postal address (ibg-12) shall be provided in the Invoice, if the Seller (ibg-04) has a Seller tax representative party (ibg-11).
                throw new EInvoiceException("[ibr-19]-The Seller tax representative postal address (ibg-12) shall be provided in the Invoice, if the Seller (ibg-04) has a Seller tax representative party (ibg-11).");
            }
            return result;
        }
    }
}
