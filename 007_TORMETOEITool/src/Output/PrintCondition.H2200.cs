/*
 * Exposes the print condition itself as its PDF condition, because PrintCondition derives from
 * PdfCondition.
 */
namespace TORMETO.OutputTools
{
    public partial class PrintCondition
    {
        /// <summary>PDF の作成の条件（この印刷の条件そのもの）</summary>
        public PdfCondition PdfCondition
        {
            get { return this; }
        }
    }
}
