/*
 * View column for the receivables transfer target. For a Name of X the names are XColumn and
 * XCell. Values are far-aligned, and the starting width is the "Gokei" default.
 */
using System.Drawing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class ViewColumnSettingFurikaeUrikake : BEOutputTargetFurikae1, IViewColumnSetting
    {
        public string ColumnName => Name + "Column";
        public string CellName => Name + "Cell";
        public StringAlignment CellValueAlignment => StringAlignment.Far;
        public float InitialColumnWidth => KomokuDefWidth.GetDefaultWidth("Gokei");

        private KomokuDefWidth KomokuDefWidth { get; }

        /// <summary>
        /// Passes URIKAKE to BEOutputTargetFurikae1; the payables counterpart passes KAIKAKE.
        /// </summary>
        public ViewColumnSettingFurikaeUrikake(KomokuDefWidth komokuDefWidth) : base(PelrinixKanApplicationType.URIKAKE)
        {
            KomokuDefWidth = komokuDefWidth;
        }
    }
}
