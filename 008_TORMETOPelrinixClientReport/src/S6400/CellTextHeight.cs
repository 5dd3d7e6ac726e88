/*
 * Default cell text height for this layout, a float of one.
 */
using TORMETO.Controls.OaPrClCell.CellProp;

namespace TORMETO.Pelrinix.Client.Report.S6400
{
    static class CellTextHeight
    {
        public const float DefCellHeight = 1f;
    }
}
