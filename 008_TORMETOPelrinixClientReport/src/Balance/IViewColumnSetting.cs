/*
 * Extends a balance output target with what a grid view needs for each column: column and cell
 * names, value alignment and a starting width.
 */
using TORMETO.Pelrinix.BusinessEntity;
using System.Drawing;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public interface IViewColumnSetting : IBalanceOutputTarget
    {
        string ColumnName { get; }
        string CellName { get; }
        StringAlignment CellValueAlignment { get; }
        float InitialColumnWidth { get; }
    }
}
