/*
 * View column over BEOutputTargetHenkin. Names append "Column" and "Cell" to Name, values are
 * far-aligned, and the starting width is the "Gokei" default from KomokuDefWidth.
 */
using System.Drawing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class ViewColumnSettingHenkin : BEOutputTargetHenkin, IViewColumnSetting
    {
        public string ColumnName => Name + "Column";
        public string CellName => Name + "Cell";
        public StringAlignment CellValueAlignment => StringAlignment.Far;
        public float InitialColumnWidth => KomokuDefWidth.GetDefaultWidth("Gokei");

        private KomokuDefWidth KomokuDefWidth { get; }

        /// <summary>
        /// Calls the base's parameterless constructor; only the width source is stored.
        /// </summary>
        public ViewColumnSettingHenkin(KomokuDefWidth komokuDefWidth)
        {
            KomokuDefWidth = komokuDefWidth;
        }
    }
}
