/*
 * Reads the fixed row count from the design layout's page on every access.
 */
namespace TORMETO.OutputTools
{
    public partial class DocumentContext
    {
        /// <summary>1 ページの明細の行数（設計の固定行数）</summary>
        public int FixRowCount
        {
            get { return this.DesignLayout.Page.FixRowCount; }
        }
    }
}
