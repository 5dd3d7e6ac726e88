/*
 * Computes the document-level totals of an electronic invoice from its lines, document-level
 * allowances and charges, and tax breakdowns, then checks them against invoice business rules.
 * CalculatValue must run before Validate, because Validate only checks the stored properties.
 * PaidAmount and RoundingAmount are never computed here; they are read as whatever the caller
 * already set. Validate runs the checks in a fixed order, and a failing check throws an
 * EInvoiceException carrying its rule code. RoundDownAmountItem changes only
 * InvoiceTotalAmountWithTAX.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.EITool
{
    /// <summary>帳票レベルの合計</summary>
    public class BEDocumentTotal : BusinessEntityBase
    {
        /// <summary>明細レベルでの行の正味額の合計</summary>
        public decimal InvoiceLineNetAmountTotal { get; set; }
        /// <summary>帳票レベルでの明細の割引額の合計</summary>
        public decimal AllowancesOnDocumentLevelTotal { get; set; }
        /// <summary>帳票レベルでの明細への付加金の合計</summary>
        public decimal ChargesOnDocumentLevelTotal { get; set; }
        /// <summary>税金額抜きの請求書合計額</summary>
        public decimal InvoiceTotalAmountWithoutTAX { get; set; }
        /// <summary>税金計</summary>
        public decimal InvoiceTotalTAXAmount { get; set; }
        /// <summary>税込請求額</summary>
        public decimal InvoiceTotalAmountWithTAX { get; set; }
        /// <summary>支払済み額</summary>
        public decimal PaidAmount { get; set; }
        /// <summary>丸め額</summary>
        public decimal RoundingAmount { get; set; }
        /// <summary>お支払い金額</summary>
        public decimal AmountDueForPayment { get; set; }

        /// <summary>値を計算する。</summary>
        internal void CalculatValue(BEElectronicInvoice target)
        {
            // Each sum treats a null collection as zero, and an empty collection also sums to
            // zero.
            this.InvoiceLineNetAmountTotal = target.InvoiceLines?.Sum(item => item.NetAmount) ?? 0m;
            this.AllowancesOnDocumentLevelTotal = target.DocumentLevelAllowances?.Sum(item => item.Amount) ?? 0m;
            this.ChargesOnDocumentLevelTotal = target.DocumentLevelCharges?.Sum(item => item.Amount) ?? 0m;
            // This must follow the three sums above. Example: line nets 1000 and 500 give 1500,
            // and with allowances of 100 and charges of 50 the result is 1500 - 100 + 50 = 1450.
            this.InvoiceTotalAmountWithoutTAX = this.InvoiceLineNetAmountTotal - this.AllowancesOnDocumentLevelTotal + this.ChargesOnDocumentLevelTotal;
            this.InvoiceTotalTAXAmount = target.TaxBreakdowns?.Sum(item => item.TaxAmount) ?? 0m;
            // Continuing the example, a tax total of 145 gives 1595 with tax. With PaidAmount 500
            // and RoundingAmount 0, the amount due below is 1095.
            this.InvoiceTotalAmountWithTAX = this.InvoiceTotalAmountWithoutTAX + this.InvoiceTotalTAXAmount;
            // RoundingAmount is added here, as ValidateAmountDueForPayment expects it in the sum.
            this.AmountDueForPayment = (this.InvoiceTotalAmountWithTAX - this.PaidAmount) + this.RoundingAmount;
        }

        /// <summary>
        /// Runs the rule checks in order and stops at the first one that does not succeed. With no
        /// failure, a new BusinessResult is returned.
        /// </summary>
        public BusinessResult Validate()
        {
            // The lambdas read the properties only when invoked, so the checks see the values as
            // they are when Validate is called.
            var actionList = new List<Func<BusinessResult>>();
            actionList.Add(() => ValidateAllowancesOnDocumentLevelTotal(this.AllowancesOnDocumentLevelTotal));
            actionList.Add(() => ValidateChargesOnDocumentLevelTotal(this.ChargesOnDocumentLevelTotal));
            actionList.Add(() => ValidateInvoiceTotalAmountWithoutTAX(this.InvoiceTotalAmountWithoutTAX));
            actionList.Add(() => ValidateInvoiceTotalTAXAmount(this.InvoiceTotalTAXAmount));
            actionList.Add(() => ValidateInvoiceTotalAmountWithTAX(this.InvoiceTotalAmountWithTAX, this.InvoiceTotalAmountWithoutTAX, this.InvoiceTotalTAXAmount));
            actionList.Add(() => ValidateAmountDueForPayment(this.AmountDueForPayment, this.InvoiceTotalAmountWithTAX, this.PaidAmount, this.RoundingAmount));
            foreach (var action in actionList)
            {
                var result = action();
                // The validators report rule violations by throwing, so this early return is
                // reached only if one of them returns a non-Success result instead.
                if (result.Status != BusinessStatus.Success)
                    return result;
            }
            return new BusinessResult();
        }

        /// <summary>帳票レベルの割引額の合計を検証する。</summary>
        private static BusinessResult ValidateAllowancesOnDocumentLevelTotal(decimal target)
        {
            // Rule ibr-121 allows the allowance total no more than two decimals, as its message
            // states. The other single-value checks below follow the same pattern with their own
            // rule codes.
            if (!DecimalTool.ValidateDecimalLength(target, 2))
                throw new EInvoiceException("[ibr-121]-Document level allowance amount (ibt-107) MUST have no more than 2 decimals.");
            return new BusinessResult();
        }

        /// <summary>帳票レベルの付加金の合計を検証する。</summary>
        private static BusinessResult ValidateChargesOnDocumentLevelTotal(decimal target)
        {
            if (!DecimalTool.ValidateDecimalLength(target, 2))
                throw new EInvoiceException("[ibr-122]-Document level charge amount (ibt-108) MUST have no more than 2 decimals.");
            return new BusinessResult();
        }

        /// <summary>税金抜きの請求書合計額を検証する。</summary>
        private static BusinessResult ValidateInvoiceTotalAmountWithoutTAX(decimal target)
        {
            if (!DecimalTool.ValidateDecimalLength(target, 2))
                throw new EInvoiceException("[ibr-123]-Invoice total amount without TAX (ibt-109) MUST have no more than 2 decimals.");
            return new BusinessResult();
        }

        /// <summary>税金計を検証する。</summary>
        private static BusinessResult ValidateInvoiceTotalTAXAmount(decimal target)
        {
            if (!DecimalTool.ValidateDecimalLength(target, 2))
                throw new EInvoiceException("[ibr-124]-Invoice total TAX amount (ibt-110) MUST have no more than 2 decimals");
            return new BusinessResult();
        }
        /// <summary>税込請求額を検証する。</summary>
        private static BusinessResult ValidateInvoiceTotalAmountWithTAX(decimal target, decimal invoiceTotalAmountWithoutTAX, decimal invoiceTotalTAXAmount)
        {
            // The expected sum is passed as a delegate to DecimalTool.ValidateRoundingRange. The
            // equation check runs before the decimal-length check, so a total that breaks both
            // rules reports ibr-co-15.
            if (!DecimalTool.ValidateRoundingRange(target, () => invoiceTotalAmountWithoutTAX + invoiceTotalTAXAmount))
                throw new EInvoiceException("[ibr-co-15]-Invoice total amount with Tax (ibt-112) = Invoice total amount without Tax (ibt-109) + Invoice total Tax amount (ibt-110).");
            if (!DecimalTool.ValidateDecimalLength(target, 2))
                throw new EInvoiceException("[ibr-125]- Invoice total amount with TAX (ibt-112) MUST have no more than 2 decimals");
            return new BusinessResult();
        }

        /// <summary>支払う金額を検証する。</summary>
        private static BusinessResult ValidateAmountDueForPayment(decimal target, decimal invoiceTotalAmountWithTAX, decimal paidAmount, decimal roundingAmount)
        {
            // This recomputes the expected value with the same formula CalculatValue uses. The
            // equation rule ibr-co-16 is checked before the two-decimal rule ibr-091.
            if (!DecimalTool.ValidateRoundingRange(target, () => (invoiceTotalAmountWithTAX - paidAmount) + roundingAmount))
                throw new EInvoiceException("[ibr-co-16]-Amount due for payment (ibt-115) = Invoice total amount with Tax (ibt-112) - Paid amount (ibt-113) + Rounding amount (ibt-114).");
            if (!DecimalTool.ValidateDecimalLength(target, 2))
                throw new EInvoiceException("[ibr-091]-Invoice amount due for payment (ibt-115) MUST have no more than 2 decimals.");
            return new BusinessResult();
        }

        /// <summary> お金額切捨て　</summary>
        internal void RoundDownAmountItem()
        {
            // Only this total is truncated. AmountDueForPayment and the other totals keep their
            // values, so calling this after CalculatValue leaves them computed from the
            // untruncated figure.
            this.InvoiceTotalAmountWithTAX = DecimalTool.RoundDownToInteger(this.InvoiceTotalAmountWithTAX);
        }

    }
}
