/*
 * View column over BEOutputTargetFurikae2. Its column and cell names append "Column" and "Cell" to
 * Name, values are far-aligned, and the starting width comes from the "Gokei" default in
 * KomokuDefWidth.
 */
using System.Drawing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class ViewColumnSettingFurikaeMibarai : BEOutputTargetFurikae2, IViewColumnSetting
    {
        public string ColumnName => Name + "Column";
        public string CellName => Name + "Cell";
        public StringAlignment CellValueAlignment => StringAlignment.Far;
        public float InitialColumnWidth => KomokuDefWidth.GetDefaultWidth("Gokei");

        private KomokuDefWidth KomokuDefWidth { get; }

        /// <summary>
        /// Passes KAIKAKE to the base, while the Maeuke column built on the same base passes
        /// URIKAKE.
        /// </summary>
        public ViewColumnSettingFurikaeMibarai(KomokuDefWidth komokuDefWidth) : base(PelrinixKanApplicationType.KAIKAKE)
        {
            KomokuDefWidth = komokuDefWidth;
        }
    }
}
