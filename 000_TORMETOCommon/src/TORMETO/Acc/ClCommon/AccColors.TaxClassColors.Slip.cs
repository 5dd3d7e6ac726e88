/*
 * Text color of a slip row's debit or credit tax class cell, which turns to the warning color when
 * the slip date lies outside the tax class's usage period. The debit and credit methods differ
 * only in the side passed to GetSlipForeColor.
 */
using System.Drawing;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.ClCommon
{
    public static partial class AccColors
    {
        /// <summary>伝票の税区分のセルの文字色（伝票日付では使用期間外の税区分を注意の色に）。A210 の表が使います。</summary>
        public static partial class TaxClassColors
        {
            /// <summary>伝票日付に合わない税区分の文字色（色の設定 UnfitTaxClass、既定は赤）</summary>
            public static Color UnfitTaxClass
            {
                // Uses the key UnfitTaxClass, independent of TaxClass.WarningForeColor used by
                // WarningForeColor.
                get { return AccColors.GetColor("UnfitTaxClass", Color.Red); }
            }

            /// <summary>借方の税区分の文字色（合っていれば Color.Empty）</summary>
            public static Color GetDrForeColor(int rowIndex, BEInputSlip slip, JournalMasters masters)
            {
                return GetSlipForeColor(slip, rowIndex, true, masters);
            }

            /// <summary>貸方の税区分の文字色（合っていれば Color.Empty）</summary>
            public static Color GetCrForeColor(int rowIndex, BEInputSlip slip, JournalMasters masters)
            {
                return GetSlipForeColor(slip, rowIndex, false, masters);
            }

            private static Color GetSlipForeColor(BEInputSlip slip, int rowIndex, bool debit, JournalMasters masters)
            {
                // A null slip or an index outside DataList gives Color.Empty instead of an
                // exception.
                if (slip == null || rowIndex < 0 || rowIndex >= slip.DataList.Count)
                {
                    return Color.Empty;
                }
                BEInputSlipData data = slip.DataList[rowIndex];
                int taxClassId = debit ? data.DrTaxClassId : data.CrTaxClassId;
                // Id 0 means no tax class and skips the lookup; a tax class not found in masters
                // is treated the same.
                BETaxClass taxClass = taxClassId == 0 ? null : masters.GetTaxClass(taxClassId);
                // Without a slip date there is nothing to compare, so no warning.
                if (taxClass == null || slip.Header.Date.IsEmpty())
                {
                    return Color.Empty;
                }
                // An empty start or end date leaves that end open, and both bounds are inclusive,
                // so a date equal to EndDate is still in the period.
                bool inTerm = (taxClass.StartDate.IsEmpty() || taxClass.StartDate <= slip.Header.Date)
                    && (taxClass.EndDate.IsEmpty() || slip.Header.Date <= taxClass.EndDate);
                return inTerm ? Color.Empty : UnfitTaxClass;
            }
        }
    }
}
