/*
 * View column over BEOutputTargetFurikae2. Names are Name plus "Column" or "Cell", values are
 * far-aligned, and InitialColumnWidth looks up the "Gokei" default from the injected
 * KomokuDefWidth each time it is read.
 */
using System.Drawing;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public class ViewColumnSettingFurikaeMaeuke : BEOutputTargetFurikae2, IViewColumnSetting
    {
        public string ColumnName => Name + "Column";
        public string CellName => Name + "Cell";
        public StringAlignment CellValueAlignment => StringAlignment.Far;
        public float InitialColumnWidth => KomokuDefWidth.GetDefaultWidth("Gokei");

        private KomokuDefWidth KomokuDefWidth { get; }

        /// <summary>
        /// Passes URIKAKE to the base, the same application type the receivables transfer column
        /// uses.
        /// </summary>
        public ViewColumnSettingFurikaeMaeuke(KomokuDefWidth komokuDefWidth) : base(PelrinixKanApplicationType.URIKAKE)
        {
            KomokuDefWidth = komokuDefWidth;
        }
    }
}
