/*
 * Holds the identifier and identification scheme of a seller's or buyer's electronic address,
 * keeping the scheme enum and its code string paired, and validates both against invoice rules.
 * Scheme and SchemeCode start as CorporateNumber and change only through SetScheme or
 * SetSchemeCode. Validate checks the ID first and then the scheme. It turns framework null, empty
 * and enum exceptions into EInvoiceExceptions whose rule code depends on whether the address
 * belongs to the seller or the buyer. GetBusinessRegistrationNumber derives a registration number
 * from the ID according to the scheme.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>電子アドレスのID情報</summary>
    public class BEElectronicAddressIdInfo : BusinessEntityBase
    {
        public const string IdCaption = "ID";
        public const string SchemeCaption = "識別スキーマ";
        /// <summary> 識別子(名称) </summary>
        public string Id { get; set; }
        /// <summary> 
        /// 識別子(No)
        /// </summary>
        public ElectronicAddressType Scheme { get; private set; } = ElectronicAddressType.CorporateNumber;
        /// <summary> 識別子(No)コード </summary>
        public string SchemeCode { get; private set; } = EInvoiceEnumTool.GetElectronicAddressTypeCode(ElectronicAddressType.CorporateNumber).BusinessValue;

        /// <summary>情報を検証する。</summary>
        public BusinessResult Validate(bool isSeller)
        {
            var actionList = new List<Func<BusinessResult>>();
            // Id is passed both as the value and as the tag attached to validation exceptions.
            // throwOnError is fixed to true so that failures surface as exceptions.
            actionList.Add(() => ValidateId(this.Id, true, this.Id, isSeller));
            actionList.Add(() => ValidateScheme(this.Scheme, this.SchemeCode, true, this.Scheme, isSeller));
            foreach (var action in actionList)
            {
                var result = action();
                if (result.Status != BusinessStatus.Success)
                    return result;
            }
            return new BusinessResult();
        }
        /// <summary>ID情報を検証する。</summary>
        private static BusinessResult ValidateId(string target, bool throwOnError, object tag , bool isSeller)
        {
            var result = new BusinessResult();
            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, IdCaption, tag);
                    EntityValidator.CheckEmpty(target, IdCaption, tag);
                });
            }
            catch (Exception ex)
            {
                // Null and empty IDs both become ibr-081 for a seller or ibr-080 for a buyer. Any
                // other exception is rethrown unchanged.
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException)
                    throw new EInvoiceException(isSeller  ? "[ibr-081]-The Seller electronic address (ibt-049) MUST be provided." : "[ibr-080]-The Buyer electronic address (ibt-049) MUST be provided.");
                throw;
            }
            return result;
        }

        /// <summary>スキーマ情報を検証する。</summary>
        private static BusinessResult ValidateScheme(ElectronicAddressType target, string targetCode, bool throwOnError, object tag, bool isSeller)
        {
            var result = new BusinessResult();
            try
            {
                EntityValidator.CheckNull(target, SchemeCaption, tag);
                EntityValidator.CheckEnum(target, typeof(ElectronicAddressType), SchemeCaption, tag);
                // A code that does not match the enum is thrown as TormetoBEEnumException, so the
                // catch below reports it under the same missing-scheme rule as an invalid enum
                // value.
                if (!EInvoiceEnumTool.ValidateElectronicAddressTypeCombination(target, targetCode))
                    throw new TormetoBEEnumException(string.Empty, string.Empty, tag);
            }
            catch (Exception ex)
            {
                if (ex is TormetoBENullException || ex is TormetoBEEnumException)
                    throw new EInvoiceException(isSeller ? "[ibr-062]-The Seller electronic address (ibt-034) MUST have a Scheme identifier." : "[ibr-063]-The Buyer electronic address (ibt-049) MUST have a Scheme identifier. ");
                throw;
            }

            return result;
        }

        /// <summary> 識別子(No)をセットする。 </summary>
        public void SetScheme(ElectronicAddressType target)
        {
            // NotSupported is ignored, leaving the previous Scheme and SchemeCode in place.
            if (target == ElectronicAddressType.NotSupported)
                return;
            this.Scheme = target;
            this.SchemeCode = EInvoiceEnumTool.GetElectronicAddressTypeCode(target).BusinessValue;
        }

        /// <summary> 識別子(No)コードをセットする。 </summary>
        internal void SetSchemeCode(string targetCode)
        {
            var result = EInvoiceEnumTool.GetElectronicAddressType(targetCode);
            // If the code cannot be resolved, both properties stay unchanged.
            if (((BusinessResult)result).Status != BusinessStatus.Success)
                return;
            this.Scheme = result.BusinessValue;
            // For a code resolved to NotSupported, the raw code is kept. Otherwise it is replaced
            // by the code registered for the resolved type, so the pair stays consistent.
            this.SchemeCode = result.BusinessValue == ElectronicAddressType.NotSupported ? targetCode : EInvoiceEnumTool.GetElectronicAddressTypeCode(result.BusinessValue).BusinessValue;
        }

        /// <summary>事業者登録番号に変換して返す。</summary>
        internal string GetBusinessRegistrationNumber()
        {
            switch (this.Scheme)
            {
                // Example: Id 123 yields T123 under CorporateNumber and 123 under
                // RegisteredNumber. Any other scheme yields an empty string.
                case ElectronicAddressType.CorporateNumber:
                    return "T" + this.Id;
                case ElectronicAddressType.RegisteredNumber:
                    return this.Id;
                default:
                    return string.Empty;
            }
        }
    }
}
