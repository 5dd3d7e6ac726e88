/*
 * Carries the payment-term fields of an invoice: term name, payment instruction ID, amount and due
 * date. Validate runs one validator per field in declaration order and returns the first non-OK
 * result. Each validator only calls ValidateItemHelper with an empty body, so no value is rejected
 * for its content. RoundDownAmountItem is the only member that changes data; it replaces
 * TermsAmount with the value DecimalTool.RoundDownToInteger returns for it.
 */
namespace TORMETO.EITool {
    using TORMETO.BaseFramework;
    using TORMETO.EITool;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 請求書(支払条件)クラスです。
    /// </summary>
    public class BEInvoiceTerm : TORMETO.BaseFramework.BusinessEntityBase, System.ICloneable {

        #region " プロパティ "

        /// <summary>
        /// 支払条件名。
        /// </summary>
        /// <remarks>未使用項目</remarks>
        public string PaymentTerms {
            get;
            set;
        }

        /// <summary>
        /// 指定対象決済による支払手段 ID。
        /// </summary>
        /// <remarks>未使用項目</remarks>
        public string TermsPaymentInstructionsId {
            get;
            set;
        }

        /// <summary>
        /// 請求書単位の請求金額。
        /// </summary>
        /// <remarks>未使用項目</remarks>
        public decimal TermsAmount {
            get;
            set;
        }

        /// <summary>
        /// 期日。
        /// </summary>
        /// <remarks>未使用項目</remarks>
        public IntDate TermsInstallmentDueDate {
            // Starts as IntDate.Empty rather than the type's default, so an unset due date reads
            // as IntDate.Empty.
            get;
            set;
        } = IntDate.Empty;


        #endregion

        #region " Validate "
        /// <summary>
        /// 入力されたデータからオブジェクトの正当性を検証します。
        /// </summary>
        /// <returns>検証結果。</returns>
        public BusinessResult Validate() {

            // Each delegate passes its property both as the target and as the tag, with
            // throwOnError set to true.
            List<Func<BusinessResult>> validators = new List<Func<BusinessResult>>();
            validators.Add(delegate () { return ValidatePaymentTerms(PaymentTerms, true, PaymentTerms); });
            validators.Add(delegate () { return ValidateTermsPaymentInstructionsId(TermsPaymentInstructionsId, true, TermsPaymentInstructionsId); });
            validators.Add(delegate () { return ValidateTermsAmount(TermsAmount, true, TermsAmount); });
            validators.Add(delegate () { return ValidateTermsInstallmentDueDate(TermsInstallmentDueDate, true, TermsInstallmentDueDate); });

            // Stops at the first result whose Status is not OK. With these validators, every
            // result is a fresh BusinessResult.
            foreach (Func<BusinessResult> validator in validators) {
                BusinessResult result = validator.Invoke();

                if (result.Status != BusinessStatus.OK) {
                    return result;
                }
            }

            return new BusinessResult();
        }

        #region "項目レベル検証用内部処理"

        /// <summary>
        /// 支払条件名検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <remarks>未使用項目</remarks>
        private static BusinessResult ValidatePaymentTerms(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            // Empty body: any payment-terms text, null included, is accepted.
            ValidateItemHelper(throwOnError, delegate () {
                // 未使用項目⇒業務的な検証なし。
            });

            return result;
        }

        /// <summary>
        /// 指定対象決済による支払手段 ID検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <remarks>未使用項目</remarks>
        private static BusinessResult ValidateTermsPaymentInstructionsId(string target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            ValidateItemHelper(throwOnError, delegate () {
                // 未使用項目⇒業務的な検証なし。
            });

            return result;
        }

        /// <summary>
        /// 請求書単位の請求金額検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <remarks>未使用項目</remarks>
        private static BusinessResult ValidateTermsAmount(decimal target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            // Zero, negative and fractional amounts all pass; TermsAmount is changed only by
            // RoundDownAmountItem.
            ValidateItemHelper(throwOnError, delegate () {
                // 未使用項目⇒業務的な検証なし。
            });

            return result;
        }

        /// <summary>
        /// 期日検証処理。
        /// </summary>
        /// <param name="target">対象値。</param>
        /// <param name="throwOnError">例外送出有無。</param>
        /// <remarks>未使用項目</remarks>
        private static BusinessResult ValidateTermsInstallmentDueDate(IntDate target, bool throwOnError, object tag) {
            var result = new BusinessResult();

            // Any due date, including IntDate.Empty, passes.
            ValidateItemHelper(throwOnError, delegate () {
                // 未使用項目⇒業務的な検証なし。
            });

            return result;
        }

        /// <summary>
        /// 各項目の小数点第一位で切り捨て
        /// </summary>
        internal void RoundDownAmountItem() {
            // 請求書単位の請求金額
            this.TermsAmount = DecimalTool.RoundDownToInteger(this.TermsAmount);

        }
        #endregion

        #endregion
    }
}
