/*
 * Builds the grid columns used by the table designers. Each public method makes a column with the
 * given name and width, holding one cell whose type and style come from a private cell builder.
 * Header columns get a fixed-text label cell. Body columns get text, currency, float or checkbox
 * cells. Every cell built here has a Fixed3D border, and all except the checkbox cell are anchored
 * top-left.
 */
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    internal static class TableElementFactory
    {
        public static TormetoColumn CreateFixTextColumn(string columnName, string cellName, string headerText, float width)
        {
            TormetoColumn column = new TormetoColumn(columnName, width);
            // Each column built here holds exactly one cell, so a column and its cell are always
            // created together.
            column.Cells.Add(CreateFixTextCell(cellName, headerText));
            return column;
        }

        public static TormetoColumn CreateTextColumn(string columnName, float width, string cellName, StringAlignment alignment)
        {
            TormetoColumn column = new TormetoColumn(columnName, width);
            column.Cells.Add(CreateTextCell(cellName, alignment));
            return column;
        }

        public static TormetoColumn CreateMoneyColumn(string columnName, float width, string cellName)
        {
            TormetoColumn column = new TormetoColumn(columnName, width);
            column.Cells.Add(CreateMoneyCell(cellName));
            return column;
        }

        public static TormetoColumn CreateNumberColumn(string columnName, float width, string cellName)
        {
            TormetoColumn column = new TormetoColumn(columnName, width);
            column.Cells.Add(CreateNumberCell(cellName));
            return column;
        }

        public static TormetoColumn CreateBooleanColumn(string columnName, float width, string cellName, bool editMode)
        {
            TormetoColumn column = new TormetoColumn(columnName, width);
            column.Cells.Add(CreateBooleanCell(cellName, editMode));
            return column;
        }
        private static TormetoCell CreateFixTextCell(string cellName, string fixText)
        {
            // The header caption is stored as FixText on a label-type cell and centred, so the
            // cell shows that caption rather than row data.
            TormetoCell cell = new TormetoCell(cellName, CellType.LABEL_STRING);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.FixText = fixText;
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            return cell;
        }

        private static TormetoCell CreateTextCell(string cellName, StringAlignment stringAlignment)
        {
            TormetoCell cell = new TormetoCell(cellName, CellType.TEXT_STRING);
            cell.CellStyle.Alignment = stringAlignment;
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.UseCellText;
            return cell;
        }

        private static TormetoCell CreateMoneyCell(string cellName)
        {
            // Unlike the number cell, this sets no alignment and no comma flag and leaves both to
            // the currency cell type.
            TormetoCell cell = new TormetoCell(cellName, CellType.TEXT_CURRENCY);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            // Negative amounts are accepted in this cell.
            cell.AllowMinus = true;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.UseCellText;
            return cell;
        }

        private static TormetoCell CreateNumberCell(string cellName)
        {
            TormetoCell cell = new TormetoCell(cellName, CellType.TEXT_FLOAT);
            cell.CellStyle.Anchor = CellAnchorStyles.Top | CellAnchorStyles.Left;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            // Numbers are right-aligned (Far in left-to-right layout) and use thousands
            // separators.
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.AllowMinus = true;
            cell.FormatComma = true;
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.UseCellText;
            return cell;
        }

        private static TormetoCell CreateBooleanCell(string cellName, bool editMode)
        {
            TormetoCell cell = new TormetoCell(cellName, CellType.CHECK_BOXES);
            // editMode drives three flags together. Passing false gives a checkbox that is not
            // editable, not enabled and not reachable with Tab.
            cell.EditMode = editMode;
            cell.Enabled = editMode;
            cell.TabStop = editMode;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            // All four border sides are listed and drawn in the system window colour, and the text
            // origin is set to 0,0.
            cell.CellStyle.BorderSide = CellBorderSide.LEFT | CellBorderSide.RIGHT | CellBorderSide.TOP | CellBorderSide.BOTTOM;
            cell.CellStyle.BorderColor = SystemColors.Window;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0f, 0f);
            cell.ToolTipVisible = true;
            cell.ToolTipBehaviour = ToolTipBehaviour.UseCellText;
            return cell;
        }
    }
}
