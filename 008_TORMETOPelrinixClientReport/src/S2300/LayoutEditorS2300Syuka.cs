/*
 * Shapes the shipment-oriented layout of this report from a BES2300Condition and its SysInfo. Code
 * columns are sized from the configured digit counts. Columns and cells are hidden according to
 * the output flags. The spec/color/size, secondary-name and slip-total items are aligned to the
 * end of the leading fixed columns. Unlike LayoutEditorS2300Syohin, ColKey3 is always sized for
 * the product name.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.S2300
{
    internal class LayoutEditorS2300Syuka : PelrinixReportLayoutEditor
    {
        private readonly BES2300Condition m_Condition;

        public LayoutEditorS2300Syuka(BES2300Condition beCondition)
        {
            m_Condition = beCondition;
        }

        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Only DenpyoNoKeta 桁数6 gives 6 digits; otherwise 8. Each code column width is its
            // digit count plus 1, with display equal to the digit count.
            var denpyoKeta = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.桁数6 ? 6 : 8;

            editor.SetColumnDigits("ColDenpyoNo", denpyoKeta + 1, denpyoKeta);
            editor.SetColumnDigits("ColBumonCode", m_Condition.SysInfo.BumonKeta + 1, m_Condition.SysInfo.BumonKeta);
            editor.SetColumnDigits("ColTantosyaCode", m_Condition.SysInfo.TantosyaKeta + 1, m_Condition.SysInfo.TantosyaKeta);
            editor.SetColumnDigits("ColSokoCode", m_Condition.SysInfo.SokoKeta + 1, m_Condition.SysInfo.SokoKeta);
            editor.SetColumnDigits("ColLotNo", m_Condition.SysInfo.LotNoKeta + 1, m_Condition.SysInfo.LotNoKeta);

            // The code prefix counts only when IsScd is set. For example, SyohinKeta 10 gives num
            // 12, so SyohinMeiDisplayDigits 30 becomes 42, and the width is SyohinMeiWidthDigits
            // plus 14.
            var num = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
            editor.SetColumnDigits("ColKey3", m_Condition.SyohinMeiWidthDigits + num + 2, m_Condition.SyohinMeiDisplayDigits + num);
        }

        /// <summary>
        /// Names returned are hidden; every rule here mirrors the product layout.
        /// </summary>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var columnNames = new List<string>();
            if (!m_Condition.IsBmnTan)
            {
                columnNames.Add("ColBumonCode");
                columnNames.Add("ColTantosyaCode");
            }

            // ZaikoKanri On hides the warehouse column even when IsSoko is set.
            if (!m_Condition.IsSoko || m_Condition.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                columnNames.Add("ColSokoCode");
            }

            // LotOption Off hides both lot columns, since their flags are not maintained in that
            // case.
            if (m_Condition.SysInfo.LotOption == OnOffType.Off
                || !m_Condition.IsLotNo)
            {
                columnNames.Add("ColLotNo");
            }

            if (m_Condition.SysInfo.LotOption == OnOffType.Off
                || !m_Condition.IsLotYukoKigen)
            {
                columnNames.Add("ColLotLimit");
            }

            // One flag controls both the irisu and the hakosu columns.
            if (!m_Condition.IsIriHako)
            {    
                columnNames.Add("ColIrisu");
                columnNames.Add("ColHakosu");
            }

            if (!m_Condition.IsTani)
            {
                columnNames.Add("ColTani");
            }

            if (!m_Condition.IsKingaku)
            {
                columnNames.Add("ColKingaku");
            }

            if (!m_Condition.IsBiko)
            {
                columnNames.Add("ColBiko");
            }

            return columnNames;
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var cellNames = new List<string>();

            // A Key1 of zero drops the first key's title cell.
            if (m_Condition.Key1 == 0)
            {
                cellNames.Add("Key1Title");
            }

            // Hidden only when none of spec, color or size is requested.
            if (!m_Condition.IsKikaku
                && !m_Condition.IsColor
                && !m_Condition.IsSize)
            {
                cellNames.Add("Kikaku_Color_SizeCaption");
                cellNames.Add("Kikaku_Color_Size");
            }

            if (!m_Condition.IsSyohinMei2)
            {
                cellNames.Add("SyohinMei2");
            }

            return cellNames;
        }

        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            return new List<string>();
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // Sum of the five leading column widths; it becomes the Left, as a string, of every
            // item aligned below.
            var withoutKey3 = 0f;
            withoutKey3 += editor.GetColumnWidth("ColSyukabi");
            withoutKey3 += editor.GetColumnWidth("ColDenpyoNo");
            withoutKey3 += editor.GetColumnWidth("ColBumonCode");
            withoutKey3 += editor.GetColumnWidth("ColTantosyaCode");
            withoutKey3 += editor.GetColumnWidth("ColSokoCode");
            var strWithoutKey3 = withoutKey3.ToString();

            editor.GetHeaderItem("Kikaku_Color_SizeCaption").Left = strWithoutKey3;
            var bodyItem = editor.GetBodyItem("Kikaku_Color_Size");
            bodyItem.Left = strWithoutKey3;

            // Fixed digits are added to the spec model width. For example, IsScd with SyohinKeta
            // 10 and KikakuKatabanDisplayDigits 20 gives num2 32, display 46 and width 48.
            var num2 = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 + m_Condition.KikakuKatabanDisplayDigits : m_Condition.KikakuKatabanDisplayDigits;
            bodyItem.DisplayDigits = num2 + 2 + 7 + 5;
            bodyItem.WidthDigits = num2 + 2 + 7 + 5 + 2;

            var syohinColumnNames = new List<string>
            {
                "ColKey3",
                "ColIrisu",
                "ColHakosu",
                "ColSuryo",
                "ColTani",
                "ColTanka",
                "ColKingaku",
                "ColBiko"
            };

            // Spans the eight columns from ColKey3 to ColBiko, starting at the same left edge.
            var item = editor.GetBodyItem("SyohinMei2");
            item.Left = strWithoutKey3;
            item.Width = syohinColumnNames.Sum(col => editor.GetColumnWidth(col)).ToString();

            // Both slip-total items start at the same left edge as the items above.
            editor.GetBodyItem("DenpyoTotal1").Left = strWithoutKey3;
            editor.GetBodyItem("DenpyoTotal2").Left = strWithoutKey3;
        }
    }
}
