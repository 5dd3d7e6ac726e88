/*
 * Adapts the base report layout editor for H2400 by widening the ColKey3 column using digit counts
 * from the condition given at construction, while hiding no cells or rows and leaving items
 * unchanged.
 */
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using System.Dynamic;

namespace TORMETO.Pelrinix.Client.Report.H2400
{
    /// <summary>
    /// レポートレイアウト編集処理
    /// </summary>
    class LayoutEditorH2400 : PelrinixReportLayoutEditor
    {
        private BEH2400Condition m_Condition;
        public LayoutEditorH2400(BEH2400Condition checkedIndices)
        {
            // The condition is kept for SetColumnDigits, which reads its SysInfo and width values.
            m_Condition = checkedIndices;
        }

        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // For example, SyukasakiKeta 6 and TorihikisakiWidthDigits 10 give ColKey3 a width of
            // 6 + 2 + 10 = 18 digits.
            editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.SysInfo.SyukasakiKeta + 2 + m_Condition.TorihikisakiWidthDigits;
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // An empty list means every cell stays visible.
            return new List<string>();
        }

        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            return new List<string>();
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {                     
        }

    }
}
