/*
 * View column for the transfer total. Names append "Column" and "Cell" to Name, values are
 * far-aligned, and the width is the "Gokei" default read from KomokuDefWidth on each access.
 */
using System.Drawing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class ViewColumnSettingFurikaeTotal : BEOutputTargetFurikaeTotal, IViewColumnSetting
    {
        public string ColumnName => Name + "Column";
        public string CellName => Name + "Cell";
        public StringAlignment CellValueAlignment => StringAlignment.Far;
        public float InitialColumnWidth => KomokuDefWidth.GetDefaultWidth("Gokei");

        private KomokuDefWidth KomokuDefWidth { get; }
        
        /// <summary>
        /// Uses the base's parameterless constructor, so no application type is passed here.
        /// </summary>
        public ViewColumnSettingFurikaeTotal(KomokuDefWidth komokuDefWidth)
        {
            KomokuDefWidth = komokuDefWidth;
        }
    }
}
