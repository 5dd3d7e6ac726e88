/*
 * Holds a reference to a preceding invoice and that invoice's issue date, and requires the
 * reference number to be present. Validate runs the reference check and then the date check,
 * returning the first result that did not succeed; the date has no rule.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Entity;
using System;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// 商品明細用の先行請求書の情報を保持するEntityクラス
    /// </summary>
    public class BEPrecedingInvoiceReference : BusinessEntityBase, ICloneable
    {
        #region 項目名称用定数

        /// <summary>項目名：先行請求書への参照</summary>
        public const string PrecedingInvoiceReferenceCaption = "先行請求書への参照";

        #endregion
        #region プロパティ

        /// <summary>
        /// 先行請求書への参照(BT-25)
        /// </summary>
        public string PrecedingInvoiceReference { get; set; } = string.Empty;

        /// <summary>
        /// 先行請求書の発行日(BT-26)
        /// </summary>
        public IntDate PrecedingInvoiceIssueDate { get; set; } = IntDate.Empty;

        #endregion

        #region 入力チェック

        /// <summary>入力チェック</summary>
        public BusinessResult Validate()
        {
            // Checks run lazily in list order and stop at the first result that did not succeed.
            // An exception from a check leaves Validate without returning a result.
            foreach (var validator in new List<Func<BusinessResult>> {
                () => ValidatePrecedingInvoiceReference(PrecedingInvoiceReference, true, PrecedingInvoiceReference),
                () => ValidatePrecedingInvoiceIssueDate(PrecedingInvoiceIssueDate, true, PrecedingInvoiceIssueDate),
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
        private static BusinessResult ValidatePrecedingInvoiceReference(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            // The reference defaults to an empty string, so a new instance fails here until a
            // reference is set.
            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, PrecedingInvoiceReferenceCaption, tag);
                    EntityValidator.CheckEmpty(target, PrecedingInvoiceReferenceCaption, tag);
                    return;
                });
            }
            catch (Exception ex)
            {
                // Null and empty failures from EntityValidator are rethrown as EInvoiceException
                // with the rule-coded message; any other exception propagates unchanged.
                if (ex is TormetoBENullException || ex is TormetoBEStringEmptyException)
                {
                    throw new EInvoiceException("[ibr-sr-07]-If there is a preceding invoice reference, the preceding invoice number MUST be present");
                }
                throw;
            }
            return result;
        }

        /// <summary>
        /// The issue date is optional; any value, including IntDate.Empty, gets a new succeeded
        /// result.
        /// </summary>
        private static BusinessResult ValidatePrecedingInvoiceIssueDate(IntDate target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                // 特にチェックなし。IsEmpty()がTrueならNullを返すので、このPropertyではNull判定不可。
                return;
            });
            return result;
        }
        #endregion
        #endregion
    }
}
