/*
 * Wraps one invoice payment-term record so it can be shown as a two-column row. ContentName holds
 * the term text. Element holds a labelled amount and a labelled due date joined by a space. The
 * constructor rejects null, so every getter can read Source without a check.
 */
namespace TORMETO.EITool
{
    internal class InvoiceTermDisplayEntity : IVariousInfo
    {
        private BEInvoiceTerm Source { get; }

        public string ContentName => Source.PaymentTerms ?? string.Empty;

        public string Element
        {
            get
            {
                // A term with no text gets no detail, even when an amount or a due date is set on
                // the record.
                if (string.IsNullOrEmpty(ContentName))
                {
                    return string.Empty;
                }

                // Each part is empty on its own when its value is missing, but the separating
                // space is always inserted.
                return GetTermsAmountText(Source.TermsAmount) + " " + GetTermsInstallmentDueDateText(Source.TermsInstallmentDueDate);
            }
        }

        public string CopyData
        {
            get
            {
                return string.Join("\t", new string[] { ContentName, Element });
            }
        }

        public InvoiceTermDisplayEntity(BEInvoiceTerm source)
        {
            if (source == null)
            {
                throw new TORMETO.BaseFramework.TormetoArgumentException("想定外の引数が指定されています。");
            }

            this.Source = source;
        }

        private string GetTermsAmountText(decimal source)
        {
            // Zero counts as no amount, so this returns an empty string rather than a formatted
            // "0".
            if (source == decimal.Zero)
            {
                return string.Empty;
            }

            return "条件金額：" + OutputTextTool.GetFormattedDecimalText(source, true);
        }

        private string GetTermsInstallmentDueDateText(TORMETO.BaseFramework.IntDate source)
        {
            if (source.IsEmpty())
            {
                return string.Empty;
            }

            return "支払期日：" + OutputTextTool.GetDateText(source, true);
        }
    }
}
