/*
 * Holds the seller party of an invoice (name, identifiers, tax ID, electronic address, postal
 * address and contact) and validates it against the invoice's issue date. Validate runs one check
 * per item in list order and returns the first result that did not succeed. Some checks report
 * failure in the result while others throw EInvoiceException with a rule-coded message: a missing
 * name yields an error result, but a missing tax ID, electronic address or postal address throws.
 * Nested entities are checked through their own Validate methods, with BEAddress given
 * UseType.Seller.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Entity;
using TORMETO.BaseFramework.Extension;
using System;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// 当事者情報を保持するEntityクラス
    /// </summary>
    public class BESeller : BusinessEntityBase, ICloneable
    {
        #region 項目名称用定数

        /// <summary>項目名：売り手名称</summary>
        public const string NameCaption = "売り手名称";
        /// <summary>項目名：売り手税ID</summary>
        public const string TAXIdCaption = "売り手税ID";
        /// <summary>適格請求書事業者登録番号の文字数</summary>
        private const int TAXIdLength = 14;

        #endregion
        #region プロパティ

        /// <summary>
        /// 売り手名称(BT-27)
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// 売り手商品名称(BT-28)
        /// </summary>
        public string TradingName { get; set; }

        /// <summary>
        /// 売り手識別コード一覧(BT-29(-1～n))
        /// </summary>
        public List<BEICDIdInfo> Ids { get; set; } = new List<BEICDIdInfo>();

        /// <summary>
        /// 売り手法的登録識別コード(BT-30-0～2)
        /// </summary>
        public BEICDIdInfo LegalRegistrationId { get; set; }

        /// <summary>
        /// 売り手税ID(BT-31)
        /// </summary>
        public string TAXId { get; set; }

        /// <summary>
        /// 売り手登録識別コード(BT-32-0～2)
        /// </summary>
        public string TAXRegistrationId { get; set; }

        /// <summary>
        /// 売り手の法務情報(BT-32-0)
        /// </summary>
        public string AdditionalLegalInfo { get; set; }

        /// <summary>
        /// 売り手電子メール(BT-49-0～1)
        /// </summary>
        public BEElectronicAddressIdInfo ElectronicAddress { get; set; } = new BEElectronicAddressIdInfo();

        /// <summary>
        /// 売り手郵便先住所(BT-35,36,37,162,38,163,75(BT-750),053～055)
        /// </summary>
        public BEAddress PostalAddress { get; set; }

        /// <summary>
        /// 売り手連絡先(BT-40～44-0)
        /// </summary>
        public BEContact Contact { get; set; }

        #endregion

        #region 入力チェック

        /// <summary>入力チェック</summary>
        /// <param name="invoiceIssueDate">請求書発行日</param>
        public BusinessResult Validate(IntDate invoiceIssueDate)
        {
            // The issue date is passed only into the tax ID check, because its format rule depends
            // on that date. The lambdas run only when reached, so a failure stops the later
            // checks.
            foreach (var validator in new List<Func<BusinessResult>> {
                () => ValidateName(Name, true, Name),
                () => ValidateTradingName(TradingName, true, TradingName),
                () => ValidateIds(Ids, true, Ids),
                () => ValidateLegalRegistrationId(LegalRegistrationId, true, LegalRegistrationId),
                () => ValidateTAXId(TAXId, true, TAXId, invoiceIssueDate),
                () => ValidateTAXRegistrationId(TAXRegistrationId, true, TAXRegistrationId),
                () => ValidateAdditionalLegalInfo(AdditionalLegalInfo, true, AdditionalLegalInfo),
                () => ValidateElectronicAddress(ElectronicAddress, true, ElectronicAddress),
                () => ValidatePostalAddress(PostalAddress, true, PostalAddress),
                () => ValidateContact(Contact, true, Contact),
                () => ValidateAutomaticallyId(Ids, LegalRegistrationId, TAXId),
            })
            {
                var result = validator.Invoke();
                if (result.Status != BusinessStatus.Succeeded)
                {
                    return result;
                }
            }
            return new BusinessResult();
        }

        #region 個別のプロパティチェック
        private static BusinessResult ValidateName(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, NameCaption, tag);
                    EntityValidator.CheckEmpty(target, NameCaption, tag);
                    return;
                });
            }
            catch (Exception ex)
            {
                // A null or empty name becomes an error result rather than an exception; any other
                // exception propagates.
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException)
                {
                    const string PropertyName = "";
                    const string ErrorMessage = "売り手の名称を指定してください。";

                    result.SetErrorInfo(PropertyName, ErrorMessage);
                }
                else
                {
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// TradingName has no rule; any value gets a new succeeded result, as do TAXRegistrationId
        /// and AdditionalLegalInfo below.
        /// </summary>
        private static BusinessResult ValidateTradingName(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                return;
            });
            return result;
        }

        private static BusinessResult ValidateIds(List<BEICDIdInfo> targets, bool throwOnError, object tag)
        {
            // A null or empty Ids list is valid here; whether any identifier exists at all is
            // looked at separately in ValidateAutomaticallyId.
            if (targets == null || targets.Count < 1)
            {
                return new BusinessResult();
            }

            foreach (var target in targets)
            {
                // Each identifier's Validate is called with false, the same argument used for
                // LegalRegistrationId, and the first failing result is returned.
                var result = target.Validate(false);
                if (result.Status != BusinessStatus.Succeeded)
                {
                    return result;
                }
            }
            return new BusinessResult();
        }

        /// <summary>
        /// LegalRegistrationId is optional; when present it is validated the same way as each entry
        /// of Ids.
        /// </summary>
        private static BusinessResult ValidateLegalRegistrationId(BEICDIdInfo target, bool throwOnError, object tag)
        {
            return target?.Validate(false) ?? new BusinessResult();
        }

        private static BusinessResult ValidateTAXId(string target, bool throwOnError, object tag, IntDate invoiceIssueDate)
        {
            BusinessResult result = new BusinessResult();

            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    // A null or empty tax ID is rejected for every issue date; the format checks
                    // below apply only from the cutoff date onward.
                    EntityValidator.CheckNull(target, TAXIdCaption, tag);
                    EntityValidator.CheckEmpty(target, TAXIdCaption, tag);

                    // 日付が2023/10/1以降は、売り手税IDはT+13桁のみ
                    if (invoiceIssueDate >= new IntDate(20231001))
                    {
                        EntityValidator.CheckStringByRegex(target, @"^T[0-9]{13}$");
                        // Substring(1) drops the leading T and passes the 13 digits to
                        // CheckCorporateMyNumber.
                        EntityValidator.CheckCorporateMyNumber(target.Substring(1), false);
                    }
                    return;
                });
            }
            catch (Exception ex)
            {
                // A missing tax ID throws the rule-coded exception. Format failures, including the
                // base TormetoBEException, become an error result, so they are reported without
                // stopping the caller.
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException)
                {
                    throw new EInvoiceException("[aligned-ibr-jp-04]-An Invoice shall have the Seller tax identifier (ibt-031).");
                }
                else if (ex is TormetoBEStringRegexException || ex is TormetoBEStringLengthException || ex is TormetoBEStringNumberException || ex is TormetoBEException)
                {
                    const string PropertyName = "";
                    var ErrorMessage
                        = "売り手税IDの書式が異なっています。" + Environment.NewLine
                        + "正しい書式の適格請求書事業者登録番号を指定してください。";

                    result.SetErrorInfo(PropertyName, ErrorMessage);
                }
                else
                {
                    throw;
                }
            }
            return result;
        }

        private static BusinessResult ValidateTAXRegistrationId(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                return;
            });

            return result;
        }

        private static BusinessResult ValidateAdditionalLegalInfo(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                return;
            });

            return result;
        }

        private static BusinessResult ValidateElectronicAddress(BEElectronicAddressIdInfo target, bool throwOnError, object tag)
        {
            // ElectronicAddress starts as a new instance, so this throws only when a caller has
            // set it to null. Otherwise the address's own result, validated with true, is
            // returned.
            var result = target?.Validate(true);
            if (result == null)
            {
                throw new EInvoiceException("[ibr-081]-The Seller electronic address (ibt-049) MUST be provided.");
            }
            return result;
        }

        private static BusinessResult ValidatePostalAddress(BEAddress target, bool throwOnError, object tag)
        {
            // A null postal address throws the rule-coded error. A present one is validated with
            // UseType.Seller, and its result is returned as is.
            BusinessResult result = target?.Validate(BEAddress.UseType.Seller);
            if (result == null)
            {
                throw new EInvoiceException("[ibr-08]-An Invoice shall contain the Seller postal address (ibg-05).");
            }
            return result;
        }

        /// <summary>
        /// 連絡先情報を検証する
        /// </summary>
        private static BusinessResult ValidateContact(BEContact target, bool throwOnError, object tag)
        {
            // Contact is optional; a null contact gets a new succeeded result.
            return target?.Validate() ?? new BusinessResult();
        }

        /// <summary>
        /// Runs last and looks at the seller identifiers together. The condition below holds only
        /// when Ids is null or empty, LegalRegistrationId is null, and TAXId is null or empty. For
        /// example, a seller with an empty Ids list, no legal ID and an empty tax ID meets it.
        /// </summary>
        private static BusinessResult ValidateAutomaticallyId(
            List<BEICDIdInfo> id,
            BEICDIdInfo LegalRegistrationId,
            string taxId)
        {
            BusinessResult result = new BusinessResult();

            // 売り手識別IDが未設定場合のみ存在チェックを行う
            if (id == null || id.Count < 1)
            {
                if (LegalRegistrationId == null
                    && string.IsNullOrEmpty(taxId))
                {
                    const string PropertyName = "";
                    const string ErrorMessage = "買い手が売り手を識別するためには、売り手ID、売り手法的企業ID、または売り手税ID（適格請求書登録番号）を指定してください。";
                    result.SetErrorInfo(PropertyName, ErrorMessage);
                }
            }

            return new BusinessResult();
        }
        #endregion
        #endregion

    }
}
