/*
 * Builds grid cells for slip entry. The two remark number cells share one text-cell helper that
 * caps input length and turns the IME off. Tax class row cells take their foreground colour from
 * AccColors, based on the looked-up tax class, the slip date and the side, so a class not usable
 * on that date stands out. The debit and credit builders differ only in the tax class ID and side
 * they pass. A filter keeps only remarks whose display flag is set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;

namespace TORMETO.Acc.ClTools
{
    public static partial class JournalCommonTools
    {
        /// <summary>摘要の番号1（6 桁、幅 8）</summary>
        public static TormetoCell CreateBodyCell_Number1(string name, float x, float y)
        {
            // Number1 has a fixed width of 8 and is not marked resizable, unlike Number2.
            return CreateNumberCell(name, x, y, 8f, BEInputSlipData.Number1Length);
        }

        /// <summary>摘要の番号2（23 桁、幅 3 から広げられる）</summary>
        public static TormetoCell CreateBodyCell_Number2(string name, float x, float y)
        {
            TormetoCell cell = CreateNumberCell(name, x, y, 3f, BEInputSlipData.Number2Length);
            // Width 3 is only the starting width; CanResize lets the cell widen to show up to
            // Number2Length characters.
            cell.CanResize = true;
            return cell;
        }

        private static TormetoCell CreateNumberCell(string name, float x, float y, float width, int limitLength)
        {
            TormetoCell cell = CreateCell(name, CellType.Text, x, y, width, true);
            cell.LimitLength = limitLength;
            // Disabling the IME keeps Japanese conversion off for these number fields.
            cell.ImeMode = ImeMode.Disable;
            return cell;
        }

        /// <summary>伝票の行の借方税区分のセルを、伝票日付で使えない税区分なら注意の色にします。</summary>
        public static TormetoRowCell CreateDrTaxRowCell<T>(string cellName, int rowIndex, BEInputSlip slip, T masterContainer)
            where T : IInputSlipRefMasterContainer
        {
            // rowIndex indexes DataList directly, so it is zero-based and must be in range, or the
            // list indexer throws ArgumentOutOfRangeException.
            BEInputSlipData data = slip.DataList[rowIndex];
            return CreateTaxRowCell(cellName, masterContainer.GetTaxClass(data.DrTaxClassId), slip.Header.Date, DrCrMode.Dr);
        }

        /// <summary>伝票の行の貸方税区分のセルを、伝票日付で使えない税区分なら注意の色にします。</summary>
        public static TormetoRowCell CreateCrTaxRowCell<T>(string cellName, int rowIndex, BEInputSlip slip, T masterContainer)
            where T : IInputSlipRefMasterContainer
        {
            BEInputSlipData data = slip.DataList[rowIndex];
            return CreateTaxRowCell(cellName, masterContainer.GetTaxClass(data.CrTaxClassId), slip.Header.Date, DrCrMode.Cr);
        }

        private static TormetoRowCell CreateTaxRowCell(string cellName, BETaxClass taxClass, BaseFramework.IntDate date, DrCrMode side)
        {
            // Only the foreground colour is set, and a null result from GetTaxClass is passed on
            // to GetForeColor as it is.
            return new TormetoRowCell(cellName)
            {
                Style = new TormetoColumnStyle { ForeColor = AccColors.TaxClassColors.GetForeColor(taxClass, date, side, true) }
            };
        }

        /// <summary>表示区分が「表示する」の摘要だけの一覧です。</summary>
        public static List<BERem> CreateVisibleRemList(IEnumerable<BERem> rems)
        {
            // ToList makes a separate list at call time; a null rems throws ArgumentNullException
            // from Where.
            return rems.Where(rem => rem.DisplayMode).ToList();
        }
    }
}
