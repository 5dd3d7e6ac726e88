/*
 * View column over BEOutputTargetSashihikiZandaka. Names are Name plus "Column" and "Cell", values
 * are far-aligned, and the starting width is the "Gokei" default.
 */
using System.Drawing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class ViewColumnSettingSashihikiZandaka : BEOutputTargetSashihikiZandaka, IViewColumnSetting
    {
        public string ColumnName => Name + "Column";
        public string CellName => Name + "Cell";
        public StringAlignment CellValueAlignment => StringAlignment.Far;
        public float InitialColumnWidth => KomokuDefWidth.GetDefaultWidth("Gokei");

        private KomokuDefWidth KomokuDefWidth { get; }

        /// <summary>
        /// Calls the base's parameterless constructor and keeps only the width source.
        /// </summary>
        public ViewColumnSettingSashihikiZandaka(KomokuDefWidth komokuDefWidth)
        {
            KomokuDefWidth = komokuDefWidth;
        }
    }
}
