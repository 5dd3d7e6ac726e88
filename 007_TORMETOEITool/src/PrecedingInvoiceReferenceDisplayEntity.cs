/*
 * Wraps one preceding-invoice reference for the two-column info table. The reference text becomes
 * ContentName. When an issue date is set, a labelled slash-style date becomes Element. CopyData
 * joins the two with a tab.
 */
namespace TORMETO.EITool
{
    internal class PrecedingInvoiceReferenceDisplayEntity : IVariousInfo
    {
        private BEPrecedingInvoiceReference Source { get; }

        public string ContentName => Source.PrecedingInvoiceReference ?? string.Empty;

        public string Element
        {
            get
            {
                // An empty issue date leaves Element empty while the reference text still shows.
                if (!Source.PrecedingInvoiceIssueDate.IsEmpty())
                {
                    return "先行請求書発行日：" + OutputTextTool.GetDateText(Source.PrecedingInvoiceIssueDate, true);
                }

                return string.Empty;
            }
        }

        public string CopyData
        {
            get
            {
                return string.Join("\t", new string[] { ContentName, Element });
            }
        }

        public PrecedingInvoiceReferenceDisplayEntity(BEPrecedingInvoiceReference source)
        {
            if (source == null)
            {
                throw new TORMETO.BaseFramework.TormetoArgumentException("想定外の引数が指定されています。");
            }

            this.Source = source;
        }
    }
}
