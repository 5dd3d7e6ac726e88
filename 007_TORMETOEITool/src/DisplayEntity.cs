/*
 * Wraps an electronic invoice and turns it into display-ready values for an invoice view. Header
 * properties read straight through to the wrapped invoice and use OutputTextTool for dates,
 * currency and address text. CreateVariousInfos, CreateLines and CreateTaxBreakdowns build new
 * lists of child display entities on every call, and a null source collection becomes an empty
 * result. CreateLines flattens the invoice lines into groups, each led by a header row, and then
 * appends any document-level allowances and charges after a blank separator row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    class DisplayEntity
    {
        private BEElectronicInvoice Target { get; }

        public string Title => OutputTextTool.GetInvoiceTypeText(Target.InvoiceType);

        public string InvoiceNumber => Target.InvoiceNumber;

        public string InvoiceIssueDate => OutputTextTool.GetDateText(Target.InvoiceIssueDate, false);

        /// <summary>
        /// The currency is shown only when it is neither JPY nor None.
        /// </summary>
        public bool DisplayInvoiceCurrency => Target.InvoiceCurrency != Currency.JPY
            && Target.InvoiceCurrency != Currency.None;

        public string InvoiceCurrency => Target.InvoiceCurrencyCode;

        public List<string> Buyer => new List<string> {
            Target.Buyer.Name,
            OutputTextTool.CreateAddressText(Target.Buyer.PostalAddress),
            Target.Buyer.PostalAddress.AddressLine1 ?? string.Empty,
            Target.Buyer.PostalAddress.AddressLine2 ?? string.Empty,
            Target.Buyer.PostalAddress.AddressLine3 ?? string.Empty
        };

        /// <summary>
        /// The order matches Buyer, with a sixth entry: the TAXId with a label in front of it, or
        /// an empty string when there is no TAXId.
        /// </summary>
        public List<string> Seller => new List<string> {
            Target.Seller.Name,
            OutputTextTool.CreateAddressText(Target.Seller.PostalAddress),
            Target.Seller.PostalAddress.AddressLine1 ?? string.Empty,
            Target.Seller.PostalAddress.AddressLine2 ?? string.Empty,
            Target.Seller.PostalAddress.AddressLine3 ?? string.Empty,
            string.IsNullOrEmpty(Target.Seller.TAXId) ? string.Empty : $"事業者登録番号：{Target.Seller.TAXId}"
        };

        /// <summary>
        /// This depends on Payee, which turns a missing payee or name into an empty string. The
        /// flag is therefore false in both cases.
        /// </summary>
        public bool DisplayPayee => !string.IsNullOrEmpty(Payee);

        public string Payee => Target.Payee?.Name ?? string.Empty;

        public decimal InvoiceTotalAmountWithTAX => Target.DocumentTotal.InvoiceTotalAmountWithTAX;

        public decimal PaidAmount => Target.DocumentTotal.PaidAmount;

        public decimal AmountDueForPayment => Target.DocumentTotal.AmountDueForPayment;

        /// <summary>
        /// An empty due date gives fixed placeholder text. Otherwise the date is formatted with the
        /// flag set to true, whereas InvoiceIssueDate passes false.
        /// </summary>
        public string PaymentDueDate => Target.PaymentDueDate.IsEmpty()
            ? "未指定" : OutputTextTool.GetDateText(Target.PaymentDueDate, true);

        public string InvoiceNote => Target.InvoiceNote ?? string.Empty;

        /// <summary>
        /// Every property reads Target without a null check, so this guard is the only protection
        /// against a null invoice.
        /// </summary>
        public DisplayEntity(BEElectronicInvoice target)
        {
            if (target is null)
            {
                throw new TormetoArgumentException("想定外の引数が指定されています。");
            }

            Target = target;
        }

        /// <summary>
        /// Invoice terms come first and preceding invoice references after them. A null collection
        /// adds nothing, so the result is never null.
        /// </summary>
        public List<IVariousInfo> CreateVariousInfos()
        {
            var invoiceTerms = Target.InvoiceTerms?.Select(target => new InvoiceTermDisplayEntity(target))
                ?? Enumerable.Empty<IVariousInfo>();

            var precedingInvoiceReferences = Target.PrecedingInvoiceReferences?.Select(
                target => new PrecedingInvoiceReferenceDisplayEntity(target))
                ?? Enumerable.Empty<IVariousInfo>();

            return invoiceTerms.Concat(precedingInvoiceReferences).ToList();
        }

        public List<ILine> CreateLines()
        {
            // When there are no invoice lines, this returns at once, so document-level allowances
            // and charges are not added either.
            if (Target.InvoiceLines is null || Target.InvoiceLines.Count < 1)
            {
                return new List<ILine>();
            }

            // Lines are grouped by period end date (IntDate.Empty when there is no period)
            // together with the despatch reference. GroupBy keeps groups in order of first
            // appearance, and each group emits its header followed by its lines. Example: A(d1,r),
            // B(d2,r), C(d1,r) gives header(d1,r), A, C, header(d2,r), B.
            var lines = Target.InvoiceLines.GroupBy(
                target => new
                {
                    Date = target.Period?.EndDate ?? IntDate.Empty,
                    target.DespatchAdviceReference
                })
                .SelectMany(targetGroup => (new ILine[]
                {
                    new LineHeaderDisplayEntity(targetGroup.Key.Date, targetGroup.Key.DespatchAdviceReference)
                })
                .Concat(targetGroup.Select(target => new LineDisplayEntity(target)))).ToList();

            // Allowances pass false and charges pass true. That flag decides the sign of each
            // row's NetAmount.
            var allowances = Target.DocumentLevelAllowances is null || Target.DocumentLevelAllowances.Count < 1
                ? new List<LineAllowanceOrChargeDisplayEntity>()
                : Target.DocumentLevelAllowances.ConvertAll(
                    target => new LineAllowanceOrChargeDisplayEntity(target, false));
            var charges = Target.DocumentLevelCharges is null || Target.DocumentLevelCharges.Count < 1
                ? new List<LineAllowanceOrChargeDisplayEntity>()
                : Target.DocumentLevelCharges.ConvertAll(
                    target => new LineAllowanceOrChargeDisplayEntity(target, true));

            // The blank separator is added only when at least one allowance or charge exists.
            // Allowances are always listed before charges.
            if (allowances.Count > 0 || charges.Count > 0)
            {
                lines.Add(new LineBlankDisplayEntity());
                lines.AddRange(allowances);
                lines.AddRange(charges);
            }

            return lines;
        }

        /// <summary>
        /// A null breakdown collection gives an empty list.
        /// </summary>
        public List<TaxBreakdownDisplayEntity> CreateTaxBreakdowns()
            => Target.TaxBreakdowns?.ConvertAll(target => new TaxBreakdownDisplayEntity(target))
               ?? new List<TaxBreakdownDisplayEntity>();
    }
}
