/*
 * View column over BEOutputTargetKurikoshiZandaka. Names append "Column" and "Cell" to Name, and
 * values are far-aligned.
 */
using System.Drawing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class ViewColumnSettingKurikoshiZandaka : BEOutputTargetKurikoshiZandaka, IViewColumnSetting
    {
        public string ColumnName => Name + "Column";
        public string CellName => Name + "Cell";
        public StringAlignment CellValueAlignment => StringAlignment.Far;
        /// <summary>
        /// The only view column in these files whose width key is "KurikoshiZandaka" instead of
        /// "Gokei".
        /// </summary>
        public float InitialColumnWidth => KomokuDefWidth.GetDefaultWidth("KurikoshiZandaka");

        private KomokuDefWidth KomokuDefWidth { get; }

        public ViewColumnSettingKurikoshiZandaka(KomokuDefWidth komokuDefWidth)
        {
            KomokuDefWidth = komokuDefWidth;
        }
    }
}
