/*
 * View column over BEOutputTargetTotal. Names append "Column" and "Cell" to Name, values are
 * far-aligned, and the width is the "Gokei" default from KomokuDefWidth.
 */
using System.Drawing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class ViewColumnSettingMaeuke : BEOutputTargetTotal, IViewColumnSetting
    {
        public string ColumnName => Name + "Column";
        public string CellName => Name + "Cell";
        public StringAlignment CellValueAlignment => StringAlignment.Far;
        public float InitialColumnWidth => KomokuDefWidth.GetDefaultWidth("Gokei");

        private KomokuDefWidth KomokuDefWidth { get; }

        /// <summary>
        /// Selects the total target with URIKAKE and the MAEUKE account type.
        /// </summary>
        public ViewColumnSettingMaeuke(KomokuDefWidth komokuDefWidth) : base(PelrinixKanApplicationType.URIKAKE, NSKamokuType.MAEUKE)
        {
            KomokuDefWidth = komokuDefWidth;
        }
    }
}
