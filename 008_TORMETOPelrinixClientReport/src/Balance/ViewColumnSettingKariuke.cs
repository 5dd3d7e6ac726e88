/*
 * View column over BEOutputTargetTotal. Names are built from Name plus "Column" and "Cell", values
 * are far-aligned, and the width is the "Gokei" default looked up on each read.
 */
using System.Drawing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class ViewColumnSettingKariuke : BEOutputTargetTotal, IViewColumnSetting
    {
        public string ColumnName => Name + "Column";
        public string CellName => Name + "Cell";
        public StringAlignment CellValueAlignment => StringAlignment.Far;
        public float InitialColumnWidth => KomokuDefWidth.GetDefaultWidth("Gokei");

        private KomokuDefWidth KomokuDefWidth { get; }

        /// <summary>
        /// Selects the total target with URIKAKE and the KARIUKE account type.
        /// </summary>
        public ViewColumnSettingKariuke(KomokuDefWidth komokuDefWidth) : base(PelrinixKanApplicationType.URIKAKE, NSKamokuType.KARIUKE)
        {
            KomokuDefWidth = komokuDefWidth;
        }
    }
}
