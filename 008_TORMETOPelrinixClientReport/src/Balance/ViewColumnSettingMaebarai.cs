/*
 * View column over BEOutputTargetTotal. Its names come from Name plus "Column" and "Cell", values
 * are far-aligned, and the starting width comes from the "Gokei" default.
 */
using System.Drawing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class ViewColumnSettingMaebarai : BEOutputTargetTotal, IViewColumnSetting
    {
        public string ColumnName => Name + "Column";
        public string CellName => Name + "Cell";
        public StringAlignment CellValueAlignment => StringAlignment.Far;
        public float InitialColumnWidth => KomokuDefWidth.GetDefaultWidth("Gokei");

        private KomokuDefWidth KomokuDefWidth { get; }

        /// <summary>
        /// Uses KAIKAKE with NSKamokuType.MAEUKE. The Maeuke column passes the same account type
        /// with URIKAKE, so only the application type tells the two apart.
        /// </summary>
        public ViewColumnSettingMaebarai(KomokuDefWidth komokuDefWidth)
            : base(PelrinixKanApplicationType.KAIKAKE, NSKamokuType.MAEUKE)
        {
            KomokuDefWidth = komokuDefWidth;
        }
    }
}
