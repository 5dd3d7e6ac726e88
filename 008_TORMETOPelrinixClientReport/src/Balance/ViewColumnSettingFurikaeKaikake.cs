/*
 * View column for the payables transfer target. Its column and cell names are Name plus "Column"
 * or "Cell", so a Name of X gives XColumn and XCell. Values are far-aligned, and the starting
 * width is the "Gokei" default.
 */
using System.Drawing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class ViewColumnSettingFurikaeKaikake : BEOutputTargetFurikae1, IViewColumnSetting
    {
        public string ColumnName => Name + "Column";
        public string CellName => Name + "Cell";
        public StringAlignment CellValueAlignment => StringAlignment.Far;
        public float InitialColumnWidth => KomokuDefWidth.GetDefaultWidth("Gokei");

        private KomokuDefWidth KomokuDefWidth { get; }

        /// <summary>
        /// Passes KAIKAKE as the application type to BEOutputTargetFurikae1.
        /// </summary>
        public ViewColumnSettingFurikaeKaikake(KomokuDefWidth komokuDefWidth) : base(PelrinixKanApplicationType.KAIKAKE)
        {
            KomokuDefWidth = komokuDefWidth;
        }
    }
}
