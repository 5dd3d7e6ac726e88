/*
 * Zero-based row and column of a sheet cell; both are settable, so one instance can be moved and
 * reused.
 */
namespace TORMETO.OutputTools.WrapOffice
{
    /// <summary>
    /// シートのセルの位置（0 から数える行と列）です。
    /// </summary>
    public class Cell
    {
        public Cell(int row, int col)
        {
            this.Row = row;
            this.Col = col;
        }

        /// <summary>行</summary>
        public int Row { get; set; }

        /// <summary>列</summary>
        public int Col { get; set; }
    }
}
