/*
 * Default cell text height for this layout, a float of one.
 */
namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    static class CellTextHeight
    {
        public const float DefCellHeight = 1f;
    }
}
