/*
 * Holds one payment instruction of an e-invoice and validates it: the means of payment with its
 * code, remittance text, and optional credit transfer, financial institution, card and direct
 * debit parts. PaymentMeans and PaymentMeansCode can only change through SetPaymentMeans or
 * SetPaymentMeansCode, which set the enum and its code together. Validate later throws if
 * EInvoiceEnumTool rejects the pair as a combination. Validate runs one check per property in a
 * fixed order and returns the first result that did not succeed, but several checks throw
 * EInvoiceException instead, so callers must handle both outcomes. Nested parts are checked
 * through their own Validate methods.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Entity;
using System;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// 支払い指示情報を保持するEntityクラス
    /// 注: 商品毎の支払い指示情報は扱わないこと
    /// </summary>
    public class BEPaymentInstruction : BusinessEntityBase, ICloneable
    {
        #region 項目名称用定数

        /// <summary>項目名：支払手段</summary>
        public const string PaymentMeansCaption = "支払手段";

        #endregion
        #region プロパティ

        /// <summary>支払い指示ID(BT-83)</summary>
        public string Id { get; set; }

        /// <summary>
        /// 支払手段(BT-81)
        /// </summary>
        public PaymentMeansType PaymentMeans { get; private set; } = PaymentMeansType.InCash;

        /// <summary>
        /// 支払手段コード(BT-81)
        /// </summary>
        public string PaymentMeansCode { get; private set; } = EInvoiceEnumTool.GetPaymentMeansCode(PaymentMeansType.InCash).BusinessValue;

        /// <summary>支払手段の説明(BT-82)</summary>
        public string PaymentMeansText { get; set; }

        /// <summary>消込情報(BT-83)</summary>
        public List<BETextIdInfo> RemittanceInfos { get; set; } = new List<BETextIdInfo>();

        /// <summary>口座振込情報(BT-84,85,86)</summary>
        public BECreditTransfer CreditTransfer { get; set; }

        /// <summary>金融機関情報(BT-164,165)</summary>
        public BEAddress FinancialInstitutionAddress { get; set; }

        /// <summary>カード情報(BT-87,88)</summary>
        public BEPaymentCardInfo PaymentCardInfo { get; set; }

        /// <summary>口座振引情報(BT-89,90,91)</summary>
        public BEDirectDebit DirectDebit { get; set; }
        #endregion

        #region 入力チェック

        /// <summary>入力チェック</summary>
        public BusinessResult Validate()
        {
            // Each check is wrapped in a lambda so it runs only when reached. The loop stops at
            // the first result whose Status is not Succeeded, so later properties go unchecked
            // after a failure. PaymentMeans is passed into the CreditTransfer check, which depends
            // on it.
            foreach (var validator in new List<Func<BusinessResult>> {
                () => ValidateId(Id, true, Id),
                () => ValidatePaymentMeans(PaymentMeans, PaymentMeansCode, true, PaymentMeans),
                () => ValidatePaymentMeansText(PaymentMeansText, true, PaymentMeansText),
                () => ValidateRemittanceInfos(RemittanceInfos, true, RemittanceInfos),
                () => ValidateCreditTransfer(CreditTransfer, PaymentMeans, true, CreditTransfer),
                () => ValidateFinancialInstitutionAddress(FinancialInstitutionAddress, true, FinancialInstitutionAddress),
                () => ValidatePaymentCardInfo(PaymentCardInfo, true, PaymentCardInfo),
                () => ValidateDirectDebit(DirectDebit, true, DirectDebit),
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
        /// <summary>
        /// No rule is applied to the ID; any value, including null, gets a new succeeded result.
        /// </summary>
        private static BusinessResult ValidateId(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                // 特にチェックなし
                return;
            });
            return result;
        }

        private static BusinessResult ValidatePaymentMeans(PaymentMeansType target, string targetCode, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(target, PaymentMeansCaption, tag);
                EntityValidator.CheckEnum(target, typeof(PaymentMeansType), PaymentMeansCaption, tag);
                return;
            });

            // The combination check sits outside ValidateItemHelper, so a
            // PaymentMeans/PaymentMeansCode mismatch throws whatever throwOnError is.
            if (!EInvoiceEnumTool.ValidatePaymentMeansTypeCombination(target, targetCode))
            {
                throw new EInvoiceException("想定外の値が指定されています。");
            }
            return result;
        }

        /// <summary>
        /// The description has no rule; any value, including null, gets a new succeeded result.
        /// </summary>
        private static BusinessResult ValidatePaymentMeansText(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                // 特にチェックなし
                return;
            });
            return result;
        }

        private static BusinessResult ValidateRemittanceInfos(List<BETextIdInfo> targets, bool throwOnError, object tag)
        {
            // A null or empty list is valid. Otherwise each entry's own Validate runs in list
            // order, and the first failing result is returned.
            if (targets == null || targets.Count < 1)
            {
                return new BusinessResult();
            }

            foreach (var target in targets)
            {
                var result = target.Validate();
                if (result.Status != BusinessStatus.Succeeded)
                {
                    return result;
                }
            }
            return new BusinessResult();
        }

        /// <summary>
        /// 口座振込情報(BT-84,85,86)を検証する
        /// </summary>
        private static BusinessResult ValidateCreditTransfer(BECreditTransfer target, PaymentMeansType paymentMeansType, bool throwOnError, object tag)
        {
            // When the means is CreditTransfer, a CreditTransfer object is required and its
            // absence throws the rule-coded message. For any other means the object is optional
            // and is validated only when present.
            if (paymentMeansType == PaymentMeansType.CreditTransfer)
            {
                if (target == null)
                {
                    throw new EInvoiceException("[aligned-ibrp-016]-A Payment account identifier (ibt-84) MUST be present if Credit transfer (ibg-17) information is provided in the invoice.");
                }
                return target.Validate();
            }
            return target?.Validate() ?? new BusinessResult();
        }

        /// <summary>
        /// 金融機関情報(BT-164,165)を検証する
        /// </summary>
        private static BusinessResult ValidateFinancialInstitutionAddress(BEAddress target, bool throwOnError, object tag)
        {
            // The address is validated with UseType.PaymentInstruction so BEAddress applies the
            // rules for that use; a null address is valid.
            return target?.Validate(BEAddress.UseType.PaymentInstruction) ?? new BusinessResult();
        }

        /// <summary>
        /// カード情報(BT-87,88)を検証する
        /// </summary>
        private static BusinessResult ValidatePaymentCardInfo(BEPaymentCardInfo target, bool throwOnError, object tag)
        {
            return target?.Validate() ?? new BusinessResult();
        }

        /// <summary>
        /// 口座振引情報(BT-89,90,91)を検証する
        /// </summary>
        private static BusinessResult ValidateDirectDebit(BEDirectDebit target, bool throwOnError, object tag)
        {
            return target?.Validate() ?? new BusinessResult();
        }
        #endregion
        #endregion

        #region セッター
        /// <summary>
        /// 支払手段(BT-81)を設定する
        /// </summary>
        public void SetPaymentMeans(PaymentMeansType target)
        {
            // NotSupported is ignored and leaves the current PaymentMeans and PaymentMeansCode
            // unchanged; any other value sets both from the same enum value.
            if (target == PaymentMeansType.NotSupported)
            {
                return;
            }

            PaymentMeans = target;
            PaymentMeansCode = EInvoiceEnumTool.GetPaymentMeansCode(target).BusinessValue;
        }

        /// <summary>
        /// 支払手段(BT-81)をコードで設定する
        /// </summary>
        /// <param name="targetCode"></param>
        internal void SetPaymentMeansCode(string targetCode)
        {
            // Null or empty codes, and codes that GetPaymentMeansType does not resolve, leave the
            // current pair untouched.
            if (string.IsNullOrEmpty(targetCode))
            {
                return;
            }

            var result = EInvoiceEnumTool.GetPaymentMeansType(targetCode);
            if (result.Status != BusinessStatus.Succeeded)
            {
                return;
            }
            PaymentMeans = result.BusinessValue;
            // When the code resolves to NotSupported, the raw code is stored as given so it is not
            // lost. For a known means, the stored code is the one GetPaymentMeansCode returns for
            // that enum.
            PaymentMeansCode = result.BusinessValue == PaymentMeansType.NotSupported
                ? targetCode
                : EInvoiceEnumTool.GetPaymentMeansCode(result.BusinessValue).BusinessValue;
        }
        #endregion
    }
}
