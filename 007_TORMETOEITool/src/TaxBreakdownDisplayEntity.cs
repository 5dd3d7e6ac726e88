/*
 * Adapts one tax breakdown record to the three-column tax table: a formatted rate label plus the
 * raw taxable and tax amounts. CopyData joins them with tabs and prints the amounts with decimal's
 * default ToString, so no thousands separators appear.
 */
namespace TORMETO.EITool
{
    internal class TaxBreakdownDisplayEntity
    {
        private BETaxBreakdown Source { get; }

        public string TaxRate => OutputTextTool.GetTaxRateText(Source.TaxRate, Source.TAXCategory);

        public decimal TaxableAmount => Source.TaxableAmount;

        public decimal TaxAmount => Source.TaxAmount;

        public string CopyData
        {
            get
            {
                return string.Join("\t", new string[] { TaxRate, TaxableAmount.ToString(), TaxAmount.ToString() });
            }
        }

        public TaxBreakdownDisplayEntity(BETaxBreakdown source) 
        {
            if (source == null)
            {
                throw new TORMETO.BaseFramework.TormetoArgumentException("想定外の引数が指定されています。");
            }

            this.Source = source;
        }
    }
}
