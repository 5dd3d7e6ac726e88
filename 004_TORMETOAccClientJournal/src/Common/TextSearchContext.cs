/*
 * Holds the state of a text search over grid rows: a row index, a ContainCurrent flag and
 * collected cells.
 */
namespace TORMETO.Acc.Client.Journal.Common
{
    internal class TextSearchContext
    {
        public int RowIndex { get; set; }

        public bool ContainCurrent { get; set; }

        /// <summary>
        /// Starts as an empty list, so cells can be added without a null check.
        /// </summary>
        public System.Collections.Generic.List<TORMETO.Controls.TormetoCell> Cells { get; set; } = new System.Collections.Generic.List<TORMETO.Controls.TormetoCell>();

        public TextSearchContext(int rowIndex)
        {
            this.RowIndex = rowIndex;
        }
    }
}
