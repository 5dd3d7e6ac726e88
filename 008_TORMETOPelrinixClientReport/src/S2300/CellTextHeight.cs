/*
 * Holds one default cell text height value, 1.0 as float.
 */
namespace TORMETO.Pelrinix.Client.Report.S2300
{
    internal static class CellTextHeight
    {
        public const float DefCellHeight = 1.0F;
    }
}
